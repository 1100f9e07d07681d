/*
 * Payment choices for signed-in users and guests. A Wallet may hold a preferred PaymentOption,
 * which is null by default. A GuestWallet holds one credit card, which extends PaymentOption with
 * expiry, postal code, name and number.
 */
namespace Cylera.Smart.Play.Model.DataContracts.Relatives
{
    public class Wallet
    {
        public PaymentOption PreferredPaymentOption { get; set; } = null;
    }

    public class GuestWallet
    {
        public CreditCardPaymentOption CreditCard { get; set; }
    }

    public class PaymentOption
    {
        public string LastFour { get; set; }

        public string Type { get; set; }

        public string CType { get; set; }

        public int WalletOptionId { get; set; }
    }

    public class CreditCardPaymentOption : PaymentOption
    {
        public string ExpirationMonth { get; set; }
        public string ExpirationYear { get; set; }
        public string PostalCode { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
    }
}
