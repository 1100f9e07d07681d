/*
 * Payment screen inputs: MasterPass, account credit and gift card visibility, a wallet or guest
 * wallet, and the facility currency code.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Service.Manager;

namespace CyleRa.Checkout.Service.Views
{
	public interface IPaymentManagerScreen
	{
		bool IsMasterPassVisible { set; }
		bool IsAccountCreditVisible { set; }
		bool IsGiftCardVisible { set; }

		Wallet Wallet { set; }
		GuestWallet GuestWallet { set; }
		string FacilityCurrencyCode { set; }
	}
}
