/*
 * Write-only gift card screen state: balance headers and amount, and the apply option's
 * visibility, label and state. It also holds terms, number hint, add label and enabled flag, and
 * an apply limit note with its visibility.
 */
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Views
{
	public interface IGiftCardManagerScreen
	{
		string BalanceHeaderText { set; }

		string CurrentBalanceText { set; }

		string CurrentBalanceAmountText { set; }

        string UseAddHeaderText { set; }

        bool IsApplyVisible { set; }

        string ApplyBalanceText { set; }

        bool IsApplyBalance { set; }

        string GiftCardTermsText { set; }
    
        string NumberInputHint { set; }

		string AddActionText { set; }

		bool IsAddActionEnabled { set; }

		string ApplyLimitText { set; }

        bool IsApplyLimitVisible { set; }
	}
}
