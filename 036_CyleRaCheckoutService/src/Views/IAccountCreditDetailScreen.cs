/*
 * Write-only texts for account credit details: headers, balance amount and terms.
 */
namespace CyleRa.Checkout.Service.Views
{
    public interface IAccountCreditDetailScreen
    {
        string BalanceHeaderText { set; }

        string CurrentBalanceText { set; }

        string CurrentBalanceAmountText { set; }

        string DetailHeaderText { set; }

        string AccountCreditTermsText { set; }
    }
}
