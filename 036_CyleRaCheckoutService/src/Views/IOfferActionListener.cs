/*
 * Told whether the user accepted or rejected an offer.
 */
namespace CyleRa.Checkout.Service.Views
{
    public interface IOfferActionListener
    {
        void OnOfferAction(bool isAccept);
    }
}
