/*
 * Holds a billing address as entered, with the country as code, name and list index. One
 * ErrorField and one message record a single failed field, and IsValid holds while ErrorField
 * stays None.
 */
namespace CyleRa.Checkout.Service.Views
{
    public class CreditCardAddress
    {
        public enum Field
        {
            None = 0,
            Address,
            PostalCode,
            Country
        }

        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public int CountryIndex { get; set; }
        public Field ErrorField { get; set; } = Field.None;
        public string ErrorMessage { get; set; }
        public bool IsValid => ErrorField == Field.None;
    }
}
