/*
 * Fills the gift card screen's labels, balance text and apply/add controls from a wallet, an
 * optional guest wallet and, for tee time checkout, the current checkout data.
 * SetStaticGiftCardScreenUi sets the fixed resource texts. UpdateGiftCardScreenUi works out the
 * amount that can be applied and uses it to choose the header, the apply row, the add action and
 * the limit note. UpdateGiftCardScreenVIPSCreenUi does the same for the membership purchase, using
 * a caller-supplied maximum in place of the due-online calculation.
 */
using System;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;
using static CyleRa.Checkout.Service.Views.CheckoutScreenUtil;

namespace CyleRa.Checkout.Service.Util
{
    public static class GiftCardUiUtil
    {
        public static void SetStaticGiftCardScreenUi(IGiftCardManagerScreen ui)
        {
            ui.BalanceHeaderText = PaymentManagerResource.GiftCardBalance;
            ui.CurrentBalanceText = PaymentManagerResource.CurrentGiftCardBalance;
            ui.GiftCardTermsText = PaymentManagerResource.GiftCardTerms;
            ui.NumberInputHint = PaymentManagerResource.GiftCardInputHint;
            ui.AddActionText = PaymentManagerResource.AddGiftCard;
            ui.ApplyLimitText = PaymentManagerResource.GiftCardLimitExplanation;
        }

        public static void UpdateGiftCardScreenUi(
            IGiftCardManagerScreen ui, Wallet wallet, GuestWallet guestWallet, TeeTimeCheckoutData checkoutData = null)
        {
            // Without checkout data or a display invoice, the default checkout currency is used,
            // so the balance is still shown.
            var currencyCode = checkoutData?.GetDisplayInvoice()?.CurrencyCode ??
                TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            var giftTotal = DueOnlineCalculator.GetGiftCardTotal(currencyCode, wallet, guestWallet);
            ui.CurrentBalanceAmountText = FormatMoneyUtil.Format(currencyCode, giftTotal);

            // Stays zero when there is no checkout data, so nothing is offered to apply and the
            // header reads as add-only.
            var enableApplyBalance = decimal.Zero;
            if (checkoutData != null) {
                var paymentData = checkoutData.Payment;

                var calculator = new DueOnlineCalculator();
                calculator.CalculateMax(
                    paymentData.IsAccountCreditApplicable, paymentData.IsGiftCardApplicable,
                    currencyCode, wallet, guestWallet);
                // A missing invoice counts as nothing due online.
                var dueOnlineTotal = checkoutData.GetDisplayInvoice()?.DueOnline.Summary.Total ?? decimal.Zero;
                calculator.CalculateApplied(
                    dueOnlineTotal, paymentData.IsApplyAccountCredit, paymentData.IsApplyGiftCard, decimal.Zero);

                var balanceAmount = calculator.TeeTimeDueOnline;
                // When the gift card is already being applied, the calculator's applied gift
                // amount is used; otherwise the tee time's remaining due-online amount is used.
                var appliedAmount = paymentData.IsApplyGiftCard ? calculator.GiftCardApplied : balanceAmount;
                // The amount offered is capped by the card total, e.g. total 50 and applied 30
                // gives 30, and applied 80 gives 50. With no gift balance it falls back to the due
                // amount, so the header can still say use/add while the apply row stays hidden.
                enableApplyBalance = giftTotal > decimal.Zero ? Math.Min(appliedAmount, giftTotal) : balanceAmount;
            }
            var hasBalanceToApply = enableApplyBalance > decimal.Zero;
            ui.UseAddHeaderText = hasBalanceToApply ?
                PaymentManagerResource.UseAddBalance : PaymentManagerResource.AddBalance;
            // The apply row needs both something to apply and a real gift balance.
            ui.IsApplyVisible = hasBalanceToApply && giftTotal > decimal.Zero;
            if (hasBalanceToApply) {
                ui.ApplyBalanceText = PaymentManagerResource.FormatApplyPaymentAmount(currencyCode, enableApplyBalance);
                ui.IsApplyBalance = checkoutData?.Payment.IsApplyGiftCard ?? false;
            }
            // A signed-in wallet can always add a card; a guest can add one only while there is an
            // amount to apply.
            ui.IsAddActionEnabled = wallet != null || hasBalanceToApply;
            // The limit explanation is only for guests whose gift total covers the offered amount.
            ui.IsApplyLimitVisible = wallet == null && giftTotal >= enableApplyBalance;
        }

        /// <summary>
        /// The membership checkout's gift card screen: the wallet's gift card total against the
        /// most the purchase can take.
        /// </summary>
        public static void UpdateGiftCardScreenVIPSCreenUi(
            IGiftCardManagerScreen ui, Wallet wallet, string currencyCode, decimal totalMax, bool isGiftCardApplied)
        {
            // A null wallet counts as a zero balance.
            var giftTotal = wallet?.GetGiftCardTotal(currencyCode) ?? decimal.Zero;
            ui.CurrentBalanceAmountText = FormatMoneyUtil.Format(currencyCode, giftTotal);

            // For example, a maximum of 40 and a gift total of 25 offers 25; either value at zero
            // or below hides the apply row.
            var enableApplyBalance = Math.Min(totalMax, giftTotal);
            var hasBalanceToApply = enableApplyBalance > decimal.Zero;
            ui.UseAddHeaderText = hasBalanceToApply ?
                PaymentManagerResource.UseAddBalance : PaymentManagerResource.AddBalance;
            ui.IsApplyVisible = hasBalanceToApply;
            if (hasBalanceToApply) {
                ui.ApplyBalanceText = PaymentManagerResource.FormatApplyPaymentAmount(currencyCode, enableApplyBalance);
                ui.IsApplyBalance = isGiftCardApplied;
            }
            ui.IsAddActionEnabled = wallet != null;
            ui.IsApplyLimitVisible = false;
        }
    }
}
