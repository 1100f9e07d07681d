/*
 * Turns a selected credit-card option into the PaymentMethod used at checkout. The result is a new
 * CreditCardPayment built from the card's fields when WalletOptionId is 0, and a StoredPayment
 * carrying the wallet id otherwise.
 */
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Checkout.Service;
namespace CyleRa.Business.Util
{
    public static class PaymentMethodUtil
    {
        public static PaymentMethod GetPaymentMethod(
            CreditCardPaymentOption creditCard, string cvv)
        {
            PaymentMethod paymentMethod;

            // Zero is treated as having no wallet entry, so the full card details are sent.
            if (creditCard.WalletOptionId == 0)
            {
                // int.Parse throws on an empty or non-numeric expiration field, and that exception
                // is not caught here.
                var newCreditCard = new CreditCardPayment
                {
                    NameOnCard = creditCard.Name,
                    Number = creditCard.Number,
                    ExpirationMonth = int.Parse(creditCard.ExpirationMonth),
                    ExpirationYear = int.Parse(creditCard.FourDigitExpirationYear),
                    BillingZip = creditCard.PostalCode,
                };

                // The CVV is attached only when both the checkout-wide flag and the card's own
                // flag require it.
                if (TeeTimeCheckoutFlowResource.IsCvvRequired && creditCard.IsCvvRequired)
                {
                    newCreditCard.SecurityCode = cvv;
                }

                paymentMethod = newCreditCard;
            }
            else
            {
                paymentMethod = new StoredPayment
                {
                    WalletOptionId = creditCard.WalletOptionId
                };
            }
            
            return paymentMethod;
        }
    }
}
