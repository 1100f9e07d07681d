namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Payouts
{
    /// <summary>
    /// This enumeration is used to describe the type of the balance.
    /// </summary>
    public enum BalanceType
	{
		/// <summary>
		/// Free balance. Available/pending balance.
		/// </summary>
		Free = 1,

		/// <summary>
		/// Paid balance
		/// </summary>
		Paid = 2
	}
}
