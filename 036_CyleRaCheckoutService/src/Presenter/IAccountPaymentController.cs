/*
 * Actions a payment list forwards for a card: set primary, select, edit and delete. Also offers
 * selection checks for cards, MasterPass and PayPal, and taps on account credit or gift card info
 * that pass a title and description.
 */
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Checkout.Service.Presenter
{
    public interface IAccountPaymentController
    {
        void OnSetPrimaryCreditCard(CreditCardPaymentOption creditCard);

        void OnSelectCreditCard(CreditCardPaymentOption creditCard);

        void OnEditCreditCard(CreditCardPaymentOption creditCard);

        void OnDeleteCreditCard(CreditCardPaymentOption creditCard);

        bool IsPaymentOptionSelected(CreditCardPaymentOption creditCard);

        bool IsMasterPassSelected();

        bool IsPayPalSelected();

        void OnSelectAccountCreditInfo(string title, string description);

        void OnSelectGiftCardInfo(string title, string description);
    }
}
