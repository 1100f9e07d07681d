/*
 * Receives outcomes of saving a card, removing an option, setting the primary card and adding a
 * gift card, each wrapped in PassFail.
 */
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Model.Pay;

namespace CyleRa.Checkout.Service.Manager.Payment
{
    public interface IBasePaymentListener
    {
        void OnSaveCreditCard(PassFail<CreditCardPaymentOption> passFail);

        void OnRemovePaymentOption(PassFail<bool> passFail);

        void OnSetPrimaryCreditCard(PassFail<bool> passFail);

        void OnAddGiftCard(PassFail<GiftCard> passFail);
    }
}
