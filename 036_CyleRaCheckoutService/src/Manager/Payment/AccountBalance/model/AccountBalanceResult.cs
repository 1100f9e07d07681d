/*
 * Display model for an account balance screen: the currency choices with the selected index,
 * preformatted total and expiring-credit text, and the transaction rows.
 */
using System.Collections.Generic;

namespace CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model
{
    public class AccountBalanceResult
    {
        public List<string> SelectableCurrencyCodes { get; set; }

        public int SelectedCurrencyIndex { get; set; }

        public string AvailableBalanceTotalText { get; set; }

        public string ExpiringCreditsText { get; set; }

        public List<AccountBalanceTransactionItem> AccountBalanceTransactions { get; set; }
    }
}
