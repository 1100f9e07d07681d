namespace Cylera.Mobile.Services.Authentication.Models
{
	/// <summary>
	/// Settigns for the customer OptIn process.
	/// </summary>
	public class CustomerOptInSettings
	{

		/// <summary>
		/// PostalCode used to optin the user.
		/// </summary>
		public string PostalCode { get; set; }

		/// <summary>
		/// State/Province used to optin the user..
		/// </summary>
		public string StateProvince { get; set; }


		/// <summary>
		/// App source of the OptIn.
		/// </summary>
		public string Source { get; set; }


		/// <summary>
		/// App source type.
		/// </summary>
		public string SourceType { get; set; }


		/// <summary>
		/// Business Unit ID
		/// </summary>
		public int BusinessUnitID { get; set; }

	}
}
