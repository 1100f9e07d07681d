/*
 * Holds the payment screens' display text as public static fields and turns payment data into
 * strings. A transaction description is mapped to an icon, and delegate fields format card
 * expirations, applied amounts, account credit balances, credit expiry dates and gift card
 * messages, mostly through FormatMoneyUtil with a currency code. Several strings reuse text from
 * TeeTimeCheckoutFlowResource or pass through ToLocalBrand when the class initializes. The fields
 * are static and writable, so an assignment changes the text for every later reader, and the
 * delegates read the fields and other delegates they use at call time.
 */
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model;
using System;
using Cylera.Mobile.Services.Common.Resources;
using CyleRa.Checkout.Service.Util;

namespace CyleRa.Checkout.Service
{
    public static class PaymentManagerResource
    {
        /// <summary>
        /// Matching ignores case and surrounding whitespace, so " Refund " gives ReverseIcon; a
        /// null description skips ToLower through the null-conditional operator and, like any
        /// unlisted text, falls to the default DisksIcon. Four listed descriptions also map to
        /// DisksIcon, the same result as the default.
        /// </summary>
        public static TransactionIconEnum GetIconEnum(string description)
        {
            switch (description?.ToLower().Trim())
            {
                case "refund":
                    return TransactionIconEnum.ReverseIcon;
                case "club trade":
                    return TransactionIconEnum.DualArrowsIcon;
                case "redemption":
                    return TransactionIconEnum.CalendarCheckIcon;
                case "balance update":
                    return TransactionIconEnum.DisksIcon;
                case "transaction fee refund for reservation":
                    return TransactionIconEnum.DisksIcon;
                case "initial balance":
                    return TransactionIconEnum.DisksIcon;
                case "manual":
                    return TransactionIconEnum.PersonEditIcon;
                case "rollback on process scheduled payment":
                    return TransactionIconEnum.DisksIcon;
                case "expiration":
                    return TransactionIconEnum.CalendarFilledXIcon;
                default:
                    return TransactionIconEnum.DisksIcon;
            }
        }

        // Title
        public static string PaymentManagerScreenTitle = "Payments";
        public static string ApplyAccountCreditScreenTitle = "Account Credit";
        public static string AccountCreditDetailScreenTitle = "Credit Details";
        public static string GiftCardScreenTitle = "Gift Card";
        public static string CreditCardInformationScreenTitle = "Credit Card";
        public static string CreditCardAddressScreenTitle = "Address";
        public static string MasterPassScreenTitle = "Masterpass";
        public static string ExpiredParenthesis = "(Expired)";
        public static string SetAsDefault = "Set as Default";
        public static string SetDefault = "Set Default";

        // Actions
        public static string AddNewCard = "Add New Card";
        public static string UpdateCard = "Update Card";
        public static string NextAction = "Next";

        // Input Hint
        public static string NameOnCard = "Name on Card";
        public static string CreditCardNumber = "Credit Card Number";
        public static string ExpirationHint = "Expiration (MM/YY)";
        public static string Expired = "Expired";
        public static string StreetAddress = "Street Address";
        public static string PostalCode = "Postal Code";
        public static string Country = "Country";
        public static string Month = "Month";
        public static string Year = "Year";

        public static string CreditDebitCard = "Credit/Debit Card";
        public static string OtherCheckoutOptions = "Other Checkout Options";

        public static string CreditDetails = "Credit Details";
        public static string RemainingCreditBalance = "Remaining Credit Balance";

        /// <summary>
        /// Composite format string with a single {0} placeholder, to be filled with string.Format.
        /// </summary>
        public static string CreditBalanceTemplate = "{0} Credit Balance";
        public static string GiftCards = "Gift Cards";
        public static string AddCard = "Add Card";
        public static string AddGiftCard = "Add Gift Card";
        public static string ApplyGiftCard = "Apply Gift Card";
        public static string AvailableGiftCardBalance = "Available Gift Card Balance";
        public static string GiftCardBalance = "Gift Card Balance";
        public static string UseAddBalance = "Use/Add Balance";
        public static string AddBalance = "Add Balance";
        public static string CurrentGiftCardBalance = "Your current gift card balance is";
        public static string CardNumber = "Card Number";
        /// <summary>
        /// Takes CardNumber's value when the class initializes; a later assignment to CardNumber
        /// does not change this field.
        /// </summary>
        public static string GiftCardInputHint = CardNumber;
        /// <summary>
        /// Copies TeeTimeCheckoutFlowResource.Credit as it stands when this class initializes, as
        /// do the other fields here that read that class.
        /// </summary>
        public static string Credit = TeeTimeCheckoutFlowResource.Credit;
        public static string CreditBalance = "Credit Balance";
        public static string CurrentCreditBalance = "Your current credit balance is";
        public static string BalanceUsage = "Balance Usage";
        /// <summary>
        /// Custom DateTime pattern used by AccountCreditDetailExpiration: MMM is the abbreviated
        /// month name from the current culture, dd a two-digit day and yyyy a four-digit year.
        /// </summary>
        public static string AccountCreditExpirationFormat = "MMM dd, yyyy";
        /// <summary>
        /// Concatenated once at type initialization, so the brand name in the sentence is the one
        /// in place at that moment.
        /// </summary>
        public static string AccountCreditTerms = TeeTimeCheckoutFlowResource.BrandName + " credits are valid towards any fees paid online. Credits expire ninety (90) days from date of issuance and are automatically applied in order of soonest expiration date.";
        public static string PromoCode = "Promo Code";
        public static string PromoCodeInputHint = "Enter Promo Code";
        public static string AddPromoSuccessTitle = "Success";
        public static string InvalidCode = "Invalid Code";
        public static string ApplyPromoCodeAction = "Apply";
        public static string CancelPromoCodeAction = TeeTimeCheckoutFlowResource.Cancel;
        public static string SaveAction = TeeTimeCheckoutFlowResource.Save;
        public static string SelectAction = TeeTimeCheckoutFlowResource.Select;
        public static string CancelAction = TeeTimeCheckoutFlowResource.Cancel;
        /// <summary>
        /// ToLocalBrand runs once, at type initialization, and the field stores its result rather
        /// than the literal.
        /// </summary>
        public static string GiftCardTerms = "Gift card usage only valid for Prepaid Tee Times, Hot Deals, and Online Fees.".ToLocalBrand();
        public static string GiftCardLimitExplanation = "No more gift cards can be applied, your available balance exceeds the applicable balance for this booking.";

        // Error messages
        public static string ErrorAccountUpdate = "There is a problem with the account, try again later";
        public static string ErrorCreditCardPayment = "There seems to be a problem with credit cards, please try again later.";
        public static string ErrorGiftCard = "There was an error adding the gift card, check the number and try again.";
        public static string ErrorGiftCardNumberRequired = "A gift card number is required";
        public static string ErrorGiftCardPinNumberRequired = "A gift card PIN is required";
        public static string GiftCardContactURL = "https://www.teetimes.example/support/gift-cards";
        public static string ErrorInvalidGiftCardNumber = "The gift card number is invalid. Check the number and try again.";
        public static string ErrorMasterPassLoadFail = "MasterPass failed to load, try again later.";
        public static string ErrorInvalidPromoCode = "Promo code is invalid, check spelling and try again.";
        public static string ErrorInvalidNameOnCard = "Enter a valid name";
        public static string ErrorUndefinedCreditCardNumber = "Enter a credit card number";
        public static string ErrorEnterValidCreditCardNumber = "Enter a valid number";
        public static string ErrorUndefinedExpirationDate = "Enter an expiration date";
        public static string ErrorInvalidExpirationDate = "Select a valid date";
        public static string ErrorUndefinedAddress = "Enter an address";
        public static string ErrorUndefinedPostalCode = "Enter a postal code";
        public static string ErrorUndefinedCountry = "Select a country";
        public static string ErrorMissingCardInformation = "All information must be defined";
        public static string ErrorInvalidCreditCardNumber = "Credit card number is invalid";
        /// <summary>
        /// The \n puts the second sentence on its own line.
        /// </summary>
        public static string ErrorExpiredCardCannotBeSelected = "This card is expired.\nPlease select a different card or update expiration date";
        public static string ErrorExpiredCardCannotBeDefault = "An expired card cannot be default";
        public static string ErrorGenericPaymentDetails = "Something went wrong with your payment details.  Please check your payment details and try again";
        public static string ErrorSCAPayment = "We are unable to process this reservation due to an unauthenticated payment method. Please complete the authentication process to proceed with this reservation.";
        public static string CvvLabel = "Security Code";
        public static string CvvInfoPopupText = "The security code is the 3-4 digit code found on the back of your debit/credit card.";
        public static string CvvHelperText = "Security Code";
        public static string ApplePayDescriptionText = TeeTimeCheckoutFlowResource.BrandName + " purchase";
        public static string AccountBalanceText = "Account Balance";
        public static string TransactionHistory = "Transaction History";
        public static string NoAccountBalanceMessage = "You do not have any available Account Balance.";
        public static string TransactionOnlyAvaliable12Months = "Transaction history is only available for the previous 12 months";
        public static string NoTransactionsInTheLast12Months = "You do not have any Account Balance transactions within the last 12 months.";
        /// <summary>
        /// One placeholder, {0}, for the expiry text.
        /// </summary>
        public static string PartOfYourBalanceExpiringOnDate = "Part of your balance is expiring on {0}";
        public static string ViewTransactionHistoryText = "View Transaction History";

        /// <summary>
        /// Number of days, held as a double.
        /// </summary>
        public static double WarnAboutCreditExpiringInXDaysDouble = 30;

        /// <summary>
        /// Joins month and year exactly as stored, with no padding or blank check: month "3" and
        /// year "27" give "3/27".
        /// </summary>
        public static Func<CreditCardPaymentOption, string> FormatCreditCardExpirationMonthYear = (creditCard) => creditCard.ExpirationMonth + "/" + creditCard.ExpirationYear;

        /// <summary>
        /// Returns an empty string for a null card or when either part is null, empty or
        /// whitespace, so a partial value such as "3/" is never produced.
        /// </summary>
        public static Func<CreditCardPaymentOption, string> CreditCardExpiration = (creditCard) =>
        {
            var expiration = string.Empty;
            if (creditCard != null)
            {
                var month = creditCard.ExpirationMonth;
                var year = creditCard.ExpirationYear;
                if (!string.IsNullOrWhiteSpace(month) && !string.IsNullOrWhiteSpace(year))
                {
                    expiration = FormatCreditCardExpirationMonthYear(creditCard);
                }
            }
            return expiration;
        };

        /// <summary>
        /// Only values under 10 are padded with a leading zero: month 3 and year 7 give "03/07",
        /// while month 11 and year 2027 give "11/2027".
        /// </summary>
        public static Func<int, int, string> MonthYearCreditCardExpiration = (month, year) =>
        {
            var expMonth = month < 10 ? "0" + month : month.ToString();
            var expYear = year < 10 ? "0" + year : year.ToString();
            return expMonth + "/" + expYear;
        };

        /// <summary>
        /// The amount is formatted first, then the whole sentence passes through ToLocalBrand on
        /// every call.
        /// </summary>
        public static Func<string, decimal, string> FormatApplyPaymentAmount = (currencyCode, amount) =>
        {
            var amountText = FormatMoneyUtil.Format(currencyCode, amount);
            return $"Apply {amountText} towards my current CyleRa round".ToLocalBrand();
        };

        /// <summary>
        /// Zero or negative amounts yield an empty string, so nothing reads as applied unless the
        /// amount is positive.
        /// </summary>
        public static Func<string, decimal, string> PaymentOptionApplied = (currencyCode, amount) =>
        {
            var applied = string.Empty;
            if (amount > decimal.Zero)
            {
                var amountText = FormatMoneyUtil.Format(currencyCode, amount);
                applied = $"Applied {amountText}";
            }
            return applied;
        };

        /// <summary>
        /// A null Money passes a null currency code and a zero value, which AccountCreditBalance
        /// turns into "0".
        /// </summary>
        public static Func<Money, string> AccountCreditBalanceMoney = (credit)
            => AccountCreditBalance(credit?.CurrencyCode, credit?.Value ?? decimal.Zero);

        /// <summary>
        /// The result stays "0" unless the currency code is non-blank and the value positive. The
        /// amount is formatted with the code as given, then the upper-cased code is appended after
        /// a space only when it differs from the upper-cased default currency code, so
        /// default-currency balances show just the formatted amount.
        /// </summary>
        public static Func<string, decimal, string> AccountCreditBalance = (currencyCode, value) =>
        {
            var total = "0";
            if (!string.IsNullOrWhiteSpace(currencyCode) && value > decimal.Zero)
            {
                total = FormatMoneyUtil.Format(currencyCode, value);
                currencyCode = currencyCode.ToUpper();
                if (TeeTimeCheckoutFlowResource.DefaultCurrencyCode.ToUpper() != currencyCode)
                {
                    total += $" {currencyCode}";
                }
            }
            return total;
        };

        /// <summary>
        /// Unlike AccountCreditBalance, this always appends the upper-cased code and expects both
        /// money and its currency code to be present; the upper-cased code is also what
        /// FormatMoneyUtil receives.
        /// </summary>
        public static Func<Money, string> AccountCreditSecondaryTotal = (money) =>
        {
            var currencyCode = money.CurrencyCode.ToUpper();
            var amount = FormatMoneyUtil.Format(currencyCode, money.Value);
            return $"{amount} {currencyCode}";
        };

        /// <summary>
        /// Balance in the same amount-plus-code form, followed by the option's LastFour in
        /// parentheses.
        /// </summary>
        public static Func<AccountPaymentOption, string> AccountCreditDetailItem = (option) =>
            $"{AccountCreditSecondaryTotal(option.Balance)} ({option.LastFour})";

        /// <summary>
        /// A null date gives an empty string; otherwise the value goes through ToLocalTime (which
        /// treats a DateTime of unspecified kind as UTC), is formatted with
        /// AccountCreditExpirationFormat and prefixed with "Exp. ".
        /// </summary>
        public static Func<DateTime?, string> AccountCreditDetailExpiration = (dateTime) =>
        {
            var expiration = string.Empty;
            if (dateTime.HasValue)
            {
                var localTime = dateTime?.ToLocalTime().ToString(AccountCreditExpirationFormat);
                expiration = $"Exp. {localTime}";
            }
            return expiration;
        };

        /// <summary>
        /// The zero test is an exact comparison, so any nonzero balance, negative included, takes
        /// the formatted "was added" branch.
        /// </summary>
        public static Func<GiftCard, string> GiftCardAddedMessage = (giftCard)
        => giftCard.Balance.Value == decimal.Zero
            ? "The gift card entered has a zero balance"
            : $"{FormatMoneyUtil.Format(giftCard.Balance.CurrencyCode, giftCard.Balance.Value)} was added";

    }
}
