/*
 * Write-only texts and flags for applying account credit: balance headers and amount, the apply
 * option's visibility, label and state, and terms.
 */
namespace CyleRa.Checkout.Service.Views
{
    public interface IAccountCreditApplyScreen
    {
        string BalanceHeaderText { set; }

        string CurrentBalanceText { set; }

        string CurrentBalanceAmountText { set; }

        string UseHeaderText { set; }
        
        bool IsApplyVisible { set; }

        string ApplyBalanceText { set; }

        bool IsApplyBalance { set; }

        string AccountCreditTermsText { set; }
    }
}
