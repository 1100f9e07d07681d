/*
 * Fills the account credit screens of checkout from resource strings, the wallet and the checkout
 * data. The label setters run on their own; UpdateApplyScreenUi asks
 * CheckoutScreenUtil.DueOnlineCalculator for the wallet's credit total and for the credit that
 * applies to this checkout, while UpdateApplyVIPScreenUi takes amounts the caller has already
 * computed. Both updaters show the apply option only when every amount involved is positive. They
 * offer the smallest of those amounts and keep the apply toggle off whenever the option is hidden.
 * The remaining helpers format detail rows and currency or amount labels, falling back to the
 * default currency code when none is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.PayDetail;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Util
{
    public static class AccountCreditUiUtil
    {
        public static void SetStaticApplyScreenUi(IAccountCreditApplyScreen screen)
        {
            screen.BalanceHeaderText = PaymentManagerResource.CreditBalance;
            screen.CurrentBalanceText = PaymentManagerResource.CurrentCreditBalance;
            screen.UseHeaderText = PaymentManagerResource.BalanceUsage;
            screen.AccountCreditTermsText = PaymentManagerResource.AccountCreditTerms;
        }
        
        public static void UpdateApplyScreenUi(IAccountCreditApplyScreen screen, Wallet wallet, TeeTimeCheckoutData checkoutData)
        {
            // A null checkoutData falls back to the default currency code, which is then used for
            // the balance text and for both calculator calls.
            var currencyCode = checkoutData?.GetDisplayInvoice().CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            // Account Credit
            decimal accountCreditTotal = CheckoutScreenUtil.DueOnlineCalculator.GetAccountCreditTotal(currencyCode, wallet);
            screen.CurrentBalanceAmountText = PaymentManagerResource.AccountCreditBalance(currencyCode, accountCreditTotal);

            decimal applicableAccountCredit =
                CheckoutScreenUtil.DueOnlineCalculator.GetApplicableAccountCredit(checkoutData, currencyCode, wallet);
            
            // Both amounts must be positive; a zero balance or nothing to apply hides the option.
            bool visible = 0 < accountCreditTotal && 0 < applicableAccountCredit;
            screen.IsApplyVisible = visible;

            if (visible)
            {
                // Never offers more than the wallet holds: a balance of 50 with 30 applicable
                // shows 30, and a balance of 20 with 30 applicable shows 20.
                var amount = Math.Min(accountCreditTotal, applicableAccountCredit);
                screen.ApplyBalanceText = PaymentManagerResource.FormatApplyPaymentAmount(currencyCode, amount);
            }
            
            // Because of the visible check, a hidden option is never shown as applied, even if the
            // payment still flags account credit.
            screen.IsApplyBalance = visible && checkoutData.Payment.IsApplyAccountCredit;
        }

        /// <summary>
        /// The membership checkout's credit screen: the credit offered is capped by the total due.
        /// </summary>
        public static void UpdateApplyVIPScreenUi(IAccountCreditApplyScreen screen, decimal accountCreditTotal, decimal appliedCreditAmount, string currencyCode, decimal totalDue, bool isUsingAppliedCredit)
        {
            screen.CurrentBalanceAmountText = PaymentManagerResource.AccountCreditBalance(currencyCode, accountCreditTotal);

            bool visible = 0 < accountCreditTotal && 0 < appliedCreditAmount && 0 < totalDue;
            screen.IsApplyVisible = visible;
            if (visible)
            {
                // Example: balance 50, applied credit 40 and total due 25 give 25.
                var amount = Math.Min(Math.Min(accountCreditTotal, appliedCreditAmount), totalDue);
                screen.ApplyBalanceText = PaymentManagerResource.FormatApplyPaymentAmount(currencyCode, amount);
            }
            screen.IsApplyBalance = visible && isUsingAppliedCredit;
        }
        public static void SetDetailScreenUi(IAccountCreditDetailScreen screen, Wallet wallet)
        {
            screen.BalanceHeaderText = PaymentManagerResource.CreditBalance;
            screen.CurrentBalanceText = PaymentManagerResource.CurrentCreditBalance;
            screen.DetailHeaderText = PaymentManagerResource.CreditDetails;
            screen.AccountCreditTermsText = PaymentManagerResource.AccountCreditTerms;
            Money totalAccountCredit = wallet.GetAccountCreditMajor();
            screen.CurrentBalanceAmountText = PaymentManagerResource.AccountCreditBalanceMoney(totalAccountCredit);
        }
        
        public static string GetDetailSecondaryTotal(IList<Money> data)
        {
            var builder = new StringBuilder();
            // A null list yields an empty string; each total gets its own line, and Trim drops the
            // final line break.
            foreach (Money secondaryTotal in data ?? new List<Money>())
            {
                builder.AppendLine(PaymentManagerResource.AccountCreditSecondaryTotal(secondaryTotal));    
            }
            return builder.ToString().Trim();
        }
        
        public static void SetDetailItemView(IAccountCreditDetailView view, IList<AccountPaymentOption> data, int index)
        {
            // index must lie within data, since the list is indexed directly.
            AccountPaymentOption accountPayment = data[index];
            view.Amount = PaymentManagerResource.AccountCreditDetailItem(accountPayment);
            view.Expiration = PaymentManagerResource.AccountCreditDetailExpiration(accountPayment.ExpiredOn);
        }
        
        public static string GetCreditCurrencyDetails(Money balance)
        {
            var currencyCode = balance?.CurrencyCode?.ToUpper() ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            return string.Format(PaymentManagerResource.CreditBalanceTemplate, currencyCode);
        }

        public static string GetCreditAmountDetails(Money balance)
        {
            // A null balance formats 0 in the default currency code.
            var currencyCode = balance?.CurrencyCode?.ToUpper() ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            return FormatMoneyUtil.Format(currencyCode, balance?.Value ?? 0);
        }
    }
}
