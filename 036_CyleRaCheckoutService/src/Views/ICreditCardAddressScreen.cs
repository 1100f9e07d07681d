/*
 * Card address form. Country code, address and postal code can be read back; the hints and country
 * label are only settable.
 */
namespace CyleRa.Checkout.Service.Views
{
	public interface ICreditCardAddressScreen
	{
		string CountryCode { get; set; }

        string AddressHint { set; }
        string PostalCodeHint { set; }
        string CountryHint { set; }

		string AddressText { get; set; }
		string PostalCodeText { get; set; }
		string CountryText { set; }
	}
}
