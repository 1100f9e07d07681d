/*
 * Contract for ending checkout, optionally reporting whether a tee time and VIP were purchased.
 */
namespace CyleRa.Checkout.Service
{
    public interface ICheckoutFlowCoordinator
    {
        void EndCheckoutFlow();

        void EndCheckoutFlow(bool isTeeTimePurchaed, bool isVipPurchased);
    }
}
