
/*
 * Holds card details as entered, with the wallet option id and a numeric expiry month and year.
 * One ErrorField and one message record a single failed field, and IsValid holds while ErrorField
 * stays None.
 */
namespace CyleRa.Checkout.Service.Views
{
    public class CreditCardInformation
    {
        public enum Field
        {
            None = 0,
            Name,
            Number,
            Date
        }

        public int WalletOpitonId {get;set;}
        public string NameOnCard { get; set; }
        public string CardNumber { get; set; }
        public int ExpirationMonth { get; set; }
        public int ExpirationYear { get; set; }
        public Field ErrorField { get; set; } = Field.None;
        public string ErrorMessage { get; set; }
        public bool IsValid => ErrorField == Field.None;
    }
}
