/*
 * Callback that the payment manager uses to ask the UI to refresh its loading state.
 */
namespace CyleRa.Checkout.Service
{
    public interface IPaymentLoadingListener
    {
        void UpdatePaymentLoadingUi();
    }
}
