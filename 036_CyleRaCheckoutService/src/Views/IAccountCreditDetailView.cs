/*
 * One credit row, set with preformatted amount and expiration strings.
 */
namespace CyleRa.Checkout.Service.Views
{
	public interface IAccountCreditDetailView
	{
		string Amount { set; }

        string Expiration { set; }
	}
}
