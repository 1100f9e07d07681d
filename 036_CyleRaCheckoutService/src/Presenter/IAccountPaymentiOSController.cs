/*
 * Adds an Apple Pay selection check to the shared account payment controller.
 */
namespace CyleRa.Checkout.Service.Presenter
{
    public interface IAccountPaymentiOSController : IAccountPaymentController
    {
        bool IsApplePaySelected();

    }
}
