/*
 * Answers the payment screens' questions about a wallet or guest wallet (credit available, card
 * count and list, which option is selected) and binds card, gift card and account credit rows to
 * their views. A signed-in Wallet and a GuestWallet are treated as alternatives, and each method
 * decides which one to consult. Selection checks read the checkout data's payment state, and
 * membership purchases always report MasterPass, Apple Pay and PayPal as not selected.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Views;
using static CyleRa.Checkout.Service.PaymentManagerResource;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Util
{
    public static class PaymentManagerUiUtil
    {
        public static bool HasAccountCredit(Wallet wallet, string facilityCurrencyCode = "")
        {
            var hasAccountCredit = false;
            if (wallet != null) {
                hasAccountCredit = wallet.HasAccountCredit();
                // A currency code replaces the general check: only credit in that currency counts,
                // e.g. credit held only in another currency gives false.
                if (!string.IsNullOrWhiteSpace(facilityCurrencyCode)) {
                    hasAccountCredit = wallet.GetAccountCreditTotal(facilityCurrencyCode) > decimal.Zero;
                }
            }

            return hasAccountCredit;
        }

        public static int GetCreditCardCount(Wallet wallet, GuestWallet guestWallet)
        {
            // A guest wallet takes precedence here and counts as at most one card, whatever the
            // signed-in wallet holds.
            return guestWallet == null ?
                wallet?.CreditCards.Count ?? 0 :
                guestWallet?.CreditCard == null ? 0 : 1;
        }

        public static IList<CreditCardPaymentOption> GetCreditCards(Wallet wallet, GuestWallet guestWallet)
        {
            // Here the signed-in wallet takes precedence, and its own list is returned; a guest
            // gets a new one-item list or an empty one.
            return wallet == null ? (guestWallet?.CreditCard == null ? 
                new List<CreditCardPaymentOption>() : 
                    new[] { guestWallet.CreditCard }.ToList()) : wallet.CreditCards;
        }

        public static bool IsCreditCardSelected(CreditCardPaymentOption creditCard, Wallet wallet, TeeTimeCheckoutData checkoutData)
        {
            bool isSelected = false;
            // With no wallet, the guest's single card is always treated as selected.
            if (wallet == null) {
                isSelected = true;
            } else if (checkoutData == null) {
                // Before any checkout exists, the wallet's preferred option decides.
                isSelected = (wallet.GetPreferredPaymentOptionId() == creditCard.WalletOptionId);
            } else {
                var paymentData = checkoutData.Payment;
                if (paymentData.IsCreditCardSelected) {
                    var selectedOptionId = paymentData.SelectedPaymentOptionId;
                    // A selected id of 0 means no explicit choice, so the card flagged as default
                    // is selected; if credit card payment is not chosen, no card is selected.
                    isSelected = (selectedOptionId == 0) ? creditCard.IsDefault : 
                        (selectedOptionId == creditCard.WalletOptionId);
                }
            }

            return isSelected;
        }

        public static bool IsMasterPassSelected(TeeTimeCheckoutData checkoutData, bool isVipPayment)
        {
            // Membership payments and checkouts that buy a membership force false; otherwise a
            // missing checkout also gives false.
            return (isVipPayment || checkoutData?.IsPurchasingVip == true) ? 
                false : (checkoutData?.Payment.IsMasterPassSelected ?? false);
        }

        public static bool IsApplePaySelected(TeeTimeCheckoutData checkoutData, bool isVipPayment)
        {
            return (isVipPayment || checkoutData?.IsPurchasingVip == true) ? 
                false : (checkoutData?.Payment.IsApplePaySelected ?? false);
        }

        public static bool IsPayPalSelected(TeeTimeCheckoutData checkoutData, bool isVipPayment)
        {
            // Same VIP rule as MasterPass, applied to PayPal.
            return (isVipPayment || checkoutData?.IsPurchasingVip == true) ? 
                false : (checkoutData?.Payment.IsPayPalSelected ?? false);
        }

        public static void BindCreditCardUi(
            ICreditCardItemView view, int index, IList<CreditCardPaymentOption> creditCards,
            IAccountPaymentController paymentController)
        {
            // index must be within creditCards; the selected state comes from the payment
            // controller, not from the card itself.
            var creditCard = creditCards[index];

            view.CreditCard = creditCard;
            view.CreditCardLastFour = creditCard.LastFour;
            view.CreditCardType = CreditCardUtil.GetCreditCardType(creditCard.Type);
            view.Expiration = FormatCreditCardExpirationMonthYear(creditCard);
            view.IsExpiredText = creditCard.IsExpired() ? Expired : string.Empty;
            view.IsSelected = paymentController.IsPaymentOptionSelected(creditCard);
        }

        public static void BindAddCreditCardUi(ITwoTextView view)
        {
            view.SetStartText(AddCard);
            view.SetEndText(string.Empty);
            (view as ISingleActionView).ActionKey = CheckoutActionKey.AddCreditCard;
        }

        public static void BindAccountCreditAction(ITwoTextView view, Money balance)
        {
            view.SetStartText(AccountCreditUiUtil.GetCreditCurrencyDetails(balance));
            view.SetEndText(AccountCreditUiUtil.GetCreditAmountDetails(balance));
        }

        public static void BindGiftCreditAction(ITwoTextView ui, int index, Wallet wallet, GuestWallet guestWallet, string currencyCode)
        {
            var startText = string.Empty;
            var endText = string.Empty;
            var actionKey = string.Empty;
            // Row 0 is the add-gift-card action; any other index is the balance row, which gets an
            // empty action key.
            if (index == 0) {
                startText = AddGiftCard;
                actionKey = CheckoutActionKey.AddGiftCard;
            } else {
                startText = GiftCardBalance;
                // The guest wallet is used only when there is no signed-in wallet, and a missing
                // balance shows as zero.
                var giftCardTotal = (wallet == null) ? guestWallet?.GetGiftCardTotal(currencyCode) ?? decimal.Zero : 
                    wallet?.GetGiftCardTotal(currencyCode) ?? decimal.Zero;
                endText = FormatMoneyUtil.Format(currencyCode, giftCardTotal);
            }

            ui.SetStartText(startText);
            ui.SetEndText(endText);
            (ui as ISingleActionView).ActionKey = actionKey;
        }
    }
}
