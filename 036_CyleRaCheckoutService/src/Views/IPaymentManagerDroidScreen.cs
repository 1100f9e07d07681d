namespace CyleRa.Checkout.Service.Views
{
	/// <summary>
	/// The payment manager screen on Android.
	/// </summary>
	public interface IPaymentManagerDroidScreen : IPaymentManagerScreen
	{
	}
}
