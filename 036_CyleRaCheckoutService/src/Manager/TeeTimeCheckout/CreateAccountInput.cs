using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Manager.TeeTimeCheckout
{
	/// <summary>
	/// Names the account form field that failed validation; None means no one field.
	/// </summary>
	public enum CreateAccountInput
	{
        None,
        Name,
        Email,
        Password,
        Phone,
        StreetAddress,
        PostalCode,
        State,
        Country,
        Age,
        // Names other checkout code uses for the members above.
        EmailAddress = Email,
        PhoneNumber = Phone,
        ZipCode = PostalCode,
        Address = StreetAddress
	}
}
