/*
 * Posts a customer email opt-in as URL-encoded form data to the base address.
 */
using System.Threading.Tasks;
using Refit;

namespace CyleRa.Mobile.Services.AuthenticationServiceRefit
{
	public interface ICyleRaEmailOptInApiRefit
	{
		[Post("")]
		Task CreateCustomerOptIn([Body(BodySerializationMethod.UrlEncoded)]CustomerEmailOptInBody body);
	}
}
