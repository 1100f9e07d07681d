/*
 * Data contract for a user's wallet of credit cards, account balances and gift-card credit, with
 * lookups for the preferred card, a card by id and per-currency totals. Account credit is split
 * lazily into the largest balance and the other positive ones, and the split is cached in two
 * fields on first use.
 */
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Mobile.Models.DataContracts;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model
{
    [DataContract]
    public class Wallet
    {
        [DataMember]
        public IList<CreditCardPaymentOption> CreditCards { get; set; }

        [DataMember(Name = "AccountBalance")]
        public IList<Money> AccountBalanceCurrencyTotals { get; set; }

        [DataMember]
        public IList<AccountPaymentOption> AccountBalances { get; set; }

        [DataMember]
        public IList<Money> GiftCardCredit { get; set; }

        /// <summary>
        /// Picks the first card flagged IsDefault, or the first card when none is flagged, and
        /// returns its WalletOptionId. An expired pick, a null list or an empty list gives 0.
        /// </summary>
        public int GetPreferredPaymentOptionId()
        {
            int defaultWalletId = 0;
            if (CreditCards?.Count > 0)
            {
                CreditCardPaymentOption preferredCreditCard = CreditCards[0];

                foreach (CreditCardPaymentOption card in CreditCards)
                {
                    if (card.IsDefault)
                    {
                        preferredCreditCard = card;
                        break;
                    }
                }

                if (!preferredCreditCard.IsExpired())
                {
                    defaultWalletId = preferredCreditCard.WalletOptionId;
                }
            }

            return defaultWalletId;
        }

        /// <summary>
        /// Returns the first card whose WalletOptionId matches, or null when none does or the list
        /// is null.
        /// </summary>
        public CreditCardPaymentOption GetCreditCard(int paymentOptionId)
        {
            CreditCardPaymentOption result = null;

            var listOfCreditCards = CreditCards ?? new List<CreditCardPaymentOption>();

            foreach (var creditCard in listOfCreditCards)
            {
                if (creditCard.WalletOptionId == paymentOptionId)
                {
                    result = creditCard;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Sums the entries whose currency code matches after both sides are lowercased, so "USD"
        /// matches "usd". A null GiftCardCredit gives 0, and a null argument matches only entries
        /// with an empty code.
        /// </summary>
        public decimal GetGiftCardTotal(string currencyCode)
        {
            string currencyCodeLower = currencyCode?.ToLower() ?? string.Empty;
            return GiftCardCredit
                ?.Where(g => g.CurrencyCode.ToLower() == currencyCodeLower)
                .Select(g => g.Value)
                ?.Sum() ?? 0;
        }

        /// <summary>
        /// Uses the same matching and null handling as GetGiftCardTotal, but sums
        /// AccountBalanceCurrencyTotals.
        /// </summary>
        public decimal GetAccountCreditTotal(string currencyCode)
        {
            string currencyCodeLower = currencyCode?.ToLower() ?? string.Empty;
            return AccountBalanceCurrencyTotals
                ?.Where(a => a.CurrencyCode.ToLower() == currencyCodeLower)
                .Select(a => a.Value)
                ?.Sum() ?? 0;
        }

        #region Account Credit

        /// <summary>
        /// ProcessAccountCredit fills this cache. It stays empty while there are no balances, so
        /// those calls recompute it and HasAccountCredit returns false.
        /// </summary>
        private Money mAccountCreditMajor;
        private IList<Money> mAccountCreditMinor;

        public bool HasAccountCredit()
        {
            ProcessAccountCredit();
            return mAccountCreditMajor != null;
        }

        public Money GetAccountCreditMajor()
        {
            ProcessAccountCredit();
            return mAccountCreditMajor;
        }

        public IList<Money> GetAccountCreditMinor()
        {
            ProcessAccountCredit();
            return mAccountCreditMinor;
        }

        /// <summary>
        /// Once the cache is filled from a non-empty list this method returns at once, so later
        /// edits to AccountBalanceCurrencyTotals are not picked up. Example: USD 5, CAD 20, EUR 0
        /// and GBP 10 give a major of CAD 20 and minors GBP 10 then USD 5.
        /// </summary>
        internal void ProcessAccountCredit()
        {
            if (mAccountCreditMajor != null || mAccountCreditMinor != null)
            {
                return;
            }

            // If there are no credits then just return
            if ((AccountBalanceCurrencyTotals?.Count ?? 0) == 0)
            {
                return;
            }

            // Account Credit(s) major is that with the largest amount
            Money largestCredit = AccountBalanceCurrencyTotals[0];
            foreach (var accountCredit in AccountBalanceCurrencyTotals)
            {
                // The strict greater-than keeps the earliest entry when values tie.
                if (largestCredit != accountCredit && accountCredit.Value > largestCredit.Value)
                {
                    largestCredit = accountCredit;
                }
            }

            mAccountCreditMajor = largestCredit;

            // And account credit(s) minor are the rest with the same order
            List<Money> minorCredits = new List<Money>();
            // A major of zero or less leaves the minor list empty, and that empty list is still
            // cached.
            if (largestCredit?.Value > 0m)
            {
                foreach (var accountCredit in AccountBalanceCurrencyTotals)
                {
                    if (largestCredit != accountCredit && accountCredit.Value > 0m)
                    {
                        minorCredits.Add(accountCredit);
                    }
                }
            }

            // OrderByDescending is stable, so minor credits with equal values keep their list
            // order.
            mAccountCreditMinor = minorCredits.OrderByDescending(m => m.Value).ToList();
        }

        #endregion
    }
}
