/*
 * Central table of checkout text, format patterns, feature flags and small builders that turn
 * dates, invoices, payment options, addresses and counts into display strings. Most members are
 * mutable static fields, so assigning a label or flag at runtime changes what later readers of
 * that field see. Fields that copied another field at initialization keep the old value. The
 * row-count properties, the delegates and the GetAgreeToPolicies methods read the fields when
 * called, so overrides reach them. GetAgreeToPolicies and GetErrorUnavailableInvoice use
 * CheckoutUiUtil.IsGolfRangeJalleVia to choose between bay-time and tee-time wording.
 */
using Cylera.Mobile.Services.Common.Resources;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Model;
using System;
using System.Linq;

namespace CyleRa.Checkout.Service
{
    public static partial class TeeTimeCheckoutFlowResource
    {
        /// <summary>
        /// Being const, its value is fixed when code is compiled. TeeTimeDateText returns it for a
        /// default DateTime.
        /// </summary>
        public const string DefaultEmpty = "-";
        public static bool HideBayReservationSection = false;

        /// <summary>
        /// Evaluated on each read. Setting HideEstimatedTaxes to true drops one row, giving 2
        /// instead of 3.
        /// </summary>
        public static int RowCountTeetimeDetail => HideEstimatedTaxes ? 2 : 3;

        /// <summary>
        /// Follows the same rule as the detail row count: 3 rows when estimated taxes are hidden
        /// and 4 when they are shown.
        /// </summary>
        public static int RowCountCheckoutInvoice => HideEstimatedTaxes ? 3 : 4;

        public static string DefaultCurrencyCode = "USD";

        /// <summary>
        /// ReservationHistoryDetailResource.PurchaseVipText copies this value once when that class
        /// initializes. The share message builders read it on every call.
        /// </summary>
        public static string BrandName = "CYLERA";

        public static bool HideEstimatedTaxes = false;

        public static bool ShowTotalPriceDisclaimer = false;
        public static string TotalPriceDisclaimerText = string.Empty;
        public static int ErrorSCACode = 118;
        public static bool ShowScheduledPaymentTextAlways = false;



        // LanreDor savings
        public static string EstimatedSavings = "Estimated Savings";
        public static string LANREDOR = "LANREDOR";
        public static bool ShowEstimatedSavings = true;
        public static string CustomerProfileAttributesAttributeName = "LanreDor_SavingsEstimates";
        public static int EstimatedSavingsDisplayThresHoldPercentInt = 10;
        /// <summary>
        /// Composite format pattern with two slots, filled by string.Format in order.
        /// </summary>
        public static string EstimatedSavingValuePerTimePeriod = "{0} / {1}";
        public static string Month = "Month";
        public static string Year = "Year";

        /// <summary>
        /// Pattern with one slot for the product name. Unlike the action texts below, it does not
        /// take an amount.
        /// </summary>
        public static string EstimatedSavingWithProduct = "Your estimated savings with {0}";

        /// <summary>
        /// Both action texts need two string.Format arguments: the estimated amount first and the
        /// product second.
        /// </summary>
        public static string EstimatedSavingsPurchasingActionText = "Based on your booking history, you will save an estimated {0} with a purchase of {1} today.";
        public static string EstimatedSavingsRenewingActionText = "Based on your booking history, you are estimated to save {0} by staying with {1} today.";
        public static string EstimatedSavingsRenewingDefaultMessage = "If you don't renew your membership, you will lose access to all these great benefits.";


        public static string VipMoreUrl = "https://www.teetimes.example/vip";
        public static string VoxPolicyUrl = "http://www.competitions.example/termsofuse";

        public static string JoinLanreDorReferredByName = string.Empty;
        public static string JoinLanreDorReferralCode = string.Empty;

        public static string TeeTimeDetailScreenTitle = "Tee Time";
        public static string TeeTimeDetailScreenTitleBayTime = "Bay Time";

        public static string TeeTimeCheckoutScreenTitle = "Checkout";

        public static string TeeTimeConfirmationScreenTitle = "Details";

        public static string TeeTimeDateFormat = "MMMM dd, yyyy";
        /// <summary>
        /// A default(DateTime) renders as DefaultEmpty. Any other value uses the full month name, a
        /// two-digit day and a four-digit year. The format field is read on each call.
        /// </summary>
        public static Func<DateTime, string> TeeTimeDateText = dateTime => dateTime != default(DateTime) ? dateTime.ToString(TeeTimeDateFormat) : DefaultEmpty;

        public static string TeeTimeTimeFormat = "h:mm tt";
        /// <summary>
        /// "h:mm tt" gives the hour without a leading zero, with the culture's AM/PM designator.
        /// </summary>
        public static Func<DateTime, string> TeeTimeTimeText = dateTime => dateTime.ToString(TeeTimeTimeFormat);

        public static string TeeTimeDayOfWeekFormat = "dddd";
        public static Func<DateTime, string> TeeTimeDayOfWeek = dateTime => dateTime.ToString(TeeTimeDayOfWeekFormat);

        public static string GolferCountSelectionText = "Golfers";

        public static string CharitableDonation = "Charitable Donation";
        public static string GreenFees = "Green Fees";
        public static string AdditionalFees = "Additional Fees";
        public static string SummarySectionText = "Summary";
        public static string VipInvoiceLabel = "LanreDor Membership";
        public static string ReviewAndPay = "Review & Pay";

        public static string TotalDiscounts = "Total Discounts";
        public static string PromoDiscountSubText = "Promo discount";
        /// <summary>
        /// Each explicit discount becomes PromoDiscountSubText if it is a promo code discount, or
        /// its own name otherwise. Blank results are dropped and the rest are joined inside
        /// parentheses. For example, one promo code plus a discount named "Senior" gives "(Promo
        /// discount, Senior)", and two promo codes give the promo text twice. A null list, or one
        /// where every name is blank, gives an empty string.
        /// </summary>
        public static Func<TeeTimeCheckoutInvoicePaymentBill, string> TotalDiscountSubText = bill =>
        {
            var result = string.Empty;

            if (bill.ExplicitDiscounts != null)
            {
                var discounts = bill.ExplicitDiscounts.Select(d => d.IsPromoCodeDiscount() ? PromoDiscountSubText : d.DiscountName).Where(s => !string.IsNullOrWhiteSpace(s));
                if (discounts.Count() > 0) result = $"({string.Join(", ", discounts)})";
            }

            return result;
        };

        /// <summary>
        /// A count of 0 or less gives the plain "Promo Codes" label. A count of 1 gives "1 Promo
        /// Code Applied", and 3 gives "3 Promo Codes Applied".
        /// </summary>
        public static Func<int, string> AddPromoCodeOption = count =>
        {
            var result = "Promo Codes";

            if (count > 0)
            {
                result = count > 1 ? $"{count} Promo Codes Applied" : "1 Promo Code Applied";
            }

            return result;
        };

        public static string ConvenienceFeeLabel = "Convenience Fee";
        public static string Credit = "Credit";
        public static string GiftCard = "Gift Card";
        public static string TaxLabel = "Estimated Taxes";
        public static string TotalLabel = "TOTAL";
        public static string GrandTotal = "Grand Total";
        public static string DueAtCourse = "Due at Course";
        public static string Due = "Due";
        public static string DueNow = "Due Now";

        public static string JoinLanreDor = "Join LanreDor";
        public static string VipPurchaseAdded = "Success! LanreDor membership has been added to this purchase.";
        public static string ConfirmRemoveVipPurchase = "Are you sure you want to remove the LanreDor membership from this purchase?";

        public static Func<string> PurchaseVipDescription = () =>
        {
            // The returned text contains an HTML anchor, so it must be shown in a view that
            // renders markup.
            return "Waive my fees and give me 25% more rewards points with a LanreDor membership for just $99 a year!" + " By selecting the toggle, I agree to the" + " <a href='https://www.teetimes.example/vip/terms-and-conditions'>"
                + "Terms and Conditions" + "</a> of the LanreDor program.";
        };
        public static string PurchaseVipMore = "Learn More";

        public static string Payment = "Payment";
        public static string Charity = "Make a Charitable Donation";


        public static string StayConnected = "Stay Connected";
        /// <summary>
        /// Contains an HTML underline tag, so it needs a markup-aware label.
        /// </summary>
        public static string EmailOptInLabelHtml = "Sign me up to receive emails from Links Network and <u>Fairway Media golf brands.</u>";
        /// <summary>
        /// The brand names are separated by newline characters, which put one name on each line.
        /// </summary>
        public static string EmailOptInPopUpText = "Links Network\nSwing Lab\nTee Bargains\nCourse Critic\nWeekend Circuit";

        public static string SelectPaymentMethod = "Select Payment Method";
        public static string Extra = "Extra";

        /// <summary>
        /// Only a CreditCardPaymentOption produces text: its card type and the result of
        /// GetNonNullLastFour. Every other payment option gives an empty string.
        /// </summary>
        public static Func<PaymentOptionBase, string> CheckoutPaymentMethodSubTextTop = payment =>
        {
            var result = string.Empty;

            if (payment is CreditCardPaymentOption card)
            {
                result = $"{card.Type} {card.GetNonNullLastFour()}";
            }

            return result;
        };

        /// <summary>
        /// Same type test as the top line. A credit card gets "Exp. " followed by the expiration
        /// month and year formatted by PaymentManagerResource, and anything else gives an empty
        /// string.
        /// </summary>
        public static Func<PaymentOptionBase, string> CheckoutPaymentMethodSubTextBottom = payment =>
        {
            var result = string.Empty;

            if (payment is CreditCardPaymentOption card)
            {
                result = "Exp. " + PaymentManagerResource.FormatCreditCardExpirationMonthYear(card);
            }

            return result;
        };

        // Charity Specific
        public static string VoxYesElection = "Yes, I'd like to receive information about entering LanlaTo competitions";
        public static string VoxViewPolicy = "Vox Privacy Policy";

        public static string TermsAndConditions = "Terms & Conditions";
        /// <summary>
        /// Slots are filled in this order: terms of use, privacy policy, cancellation policy. The
        /// two GetAgreeToPolicies overloads pass the arguments in that order.
        /// </summary>
        public static string AgreeToTeeTimePolicies = "By accepting and completing this reservation, I agree to the {0}, {1}, and {2}.";
        public static string ConfirmationTeeTimePolicies = "{0}, {1}, and {2}.";
        /// <summary>
        /// Get Policies indicated for the golfRange type
        /// </summary>
        public static PolicyText GetAgreeToPolicies(this CyleRa.Mobile.Models.DataContracts.GolfRange golfRange)
        {
            var TOS = TermsOfUse;
            var PP = PrivacyPolicy;
            var CP = CheckoutUiUtil.IsGolfRangeJalleVia(golfRange) ? CancellationPolicyBayTime : CancellationPolicyTeeTime;
            var combinedPolicyText = string.Format(AgreeToTeeTimePolicies, TOS, PP, CP);
            return new PolicyText(combinedPolicyText , TOS, PP, CP);
        }

        /// <summary>
        /// Gets the default Policies for this app
        /// </summary>
        public static PolicyText GetAgreeToPolicies()
        {
            // Always uses the tee-time cancellation label and the shorter pattern with no lead-in,
            // giving "Terms of Use, Privacy Policy, and Cancellation and Tee Time Policy." with
            // the initial labels.
            var TOS = TermsOfUse;
            var PP = PrivacyPolicy;
            var CP = CancellationPolicyTeeTime;
            var combinedPolicyText = string.Format(ConfirmationTeeTimePolicies, TOS, PP, CP);
            return new PolicyText(combinedPolicyText, TOS, PP, CP);
        }

        public static CancellationWorkflow.CancellationRequestCopy CancellationRequestCopy = new CancellationWorkflow.CancellationRequestCopy();

        public static string CancellationPolicyTeeTime = "Cancellation and Tee Time Policy";
        public static string CancellationPolicyBayTime = "Cancellation and Bay Time Policy";
        public static string TermsOfUse = "Terms of Use";
        public static string PrivacyPolicy = "Privacy Policy";

        public static string Back = "Back";
        public static string Cancel = "Cancel";
        public static string Close = "Close";

        public static string AreYouSureQ = "Are you sure?";
        public static string Yes = "Yes";
        public static string No = "No";

        public static string ContinueToCheckoutAction = "Continue to Book";
        public static string PurchaseTeeTimeAction = "Book Now";
        public static string PurchaseTeeTimeSplitPayAction = "Book & Invite";
        public static string TeeTimeConfirmationPrimayAction = "Close";
        public static string AcknowledgeDialogAction = "OK";

        public static string ContinueAction = "Continue";
        public static string RemoveVipPurchaseAction = "Remove";
        /// <summary>
        /// Copies Cancel's value during static initialization. This works because Cancel is
        /// initialized earlier in this file, and reassigning Cancel later leaves this field
        /// unchanged. CloseAgreementAction, ErrorActionCancel and ErrorActionClose follow the same
        /// rule.
        /// </summary>
        public static string KeepVipPurchaseAction = Cancel;

        public static string AcceptAgreementAction = "Accept";
        public static string CloseAgreementAction = Cancel;

        public static string Save = "Save";
        public static string Select = "Select";
        public static string Login = "Log in";
        public static string Share = "Share";

        public static string VipPurchasedDetails = "No fees, more rewards";

        // Membership pop-up: hours to wait after a short or long delay, the countries it shows
        // in, the product type it offers and interstitial versions it skips.
        public static int VIPShorDelay = 24;
        public static int VIPLongDelay = 72;
        /// <summary>
        /// Backed by a fixed-size array, so calling Add or Remove through IList throws
        /// NotSupportedException. Replace the whole list to change it.
        /// </summary>
        public static System.Collections.Generic.IList<string> CountryAvailability = new[] { "US", "CA" };
        public static int VipProductTypeId = 9;
        /// <summary>
        /// Backed by a List, so entries can be added in place.
        /// </summary>
        public static System.Collections.Generic.IList<string> IgnoreInterstitialsVersions = new System.Collections.Generic.List<string>();
        public static string VipPurchasedText = "Purchased on";
        public static string VipPurchasedDateFormat = "ddd, MMM dd yyyy";
        /// <summary>
        /// Reads VipPurchasedDateFormat on each call. The pattern gives an abbreviated weekday and
        /// month, a two-digit day and a four-digit year.
        /// </summary>
        public static Func<DateTime, string> VipPurchasedDate = date =>
        {
            return date.ToString(VipPurchasedDateFormat);
        };

        public static string CourseRequirement = "Course Requirement";
        public static string CourseRequiresPrepaidTeeTimes = "This course requires prepaid tee times.";
        public static string CourseRequiresPrepaidTeeTimesMessage = "At this time, the course is requiring prepaid tee times in an effort to meet local social distancing guidelines.";


        #region Reservation Confirmation

        // Confirmation
        public static string TeeTimeConfirmationReservationNumberLabel = "Your reservation number";

        // featured return
        public static string FeaturedProductsOrderNumberLabel = "Your order number";

        public static string TeeTimePaymentInfoLabel = "Payment";
        public static string TeeTimeInvoiceHeaderLabel = "Summary";

        public static string PaymentInfoBundleKey = "PAYMENT_INFO_KEY";

        public static string CheckInInstructionsHeader = "Check-In Instructions:";


        #endregion

        public static Func<CyleRa.Mobile.Models.DataContracts.Address, string> FacilityAddress = address =>
        {
            // A null address gives an empty string. Otherwise the parts are joined as Line1,
            // comma, City, StateProvinceCode, PostalCode, and a null part becomes empty while its
            // separator stays.
            if (address == null) return $"";

            return address.Line1 + ", "
            + address.City + " "
            + address.StateProvinceCode + " "
            + address.PostalCode;
        };

        /// <summary>
        /// Returns a display string for the facility rating info based on a FacilitySummary
        /// </summary>
        public static Func<FacilitySummary, string> FacilityReviews = summary =>
        {
            // If summary is null, the null-conditional yields a null bool, the negation stays null
            // and ?? turns it into true. A missing summary and a missing ReviewAverage therefore
            // both return "". Otherwise the text is the ReviewCount, not the average: a count of
            // 42 gives "42".
            if (!summary?.ReviewAverage.HasValue ?? true)
            {
                return "";
            }
            return $"{summary.ReviewCount}";
        };

        public static Func<TeeTimeInvoice, string> TeeTimeShareLink = invoice =>
        {
            // Builds the link path from the invoice's FacilityID and TeeTimeRateID.
            // TeeTimeShareMessage embeds it in its body.
            return $"https://www.teetimes.example/tee-times/facility/{invoice.FacilityID}/tee-time/{invoice.TeeTimeRateID}";
        };

        public static Func<TeeTimeInvoice, string, Tuple<string, string>> TeeTimeShareMessage = (invoice, facilityName) =>
        {
            // "dddd, MMM d" gives the full weekday, the abbreviated month and a day with no
            // leading zero. The time uses the culture's short pattern.
            string teeTimeDay = invoice.Time.ToString("dddd, MMM d");
            string teeTimeTime = invoice.Time.ToString("t");
            string subject = "Let's play";
            string link = TeeTimeShareLink(invoice);
            // The body wraps the link in an HTML anchor, so it needs a share target that accepts
            // markup. The subject stays plain text.
            string copy = $"Check out this <a href='{link}'>tee time</a> for {facilityName} on {teeTimeDay} at {teeTimeTime}";
            return new Tuple<string, string>(subject, copy);
        };

        public static string MakeReservation = "Make Reservation";
        public static string ReservationFee = "Reservation Fee";
        public static string BayReservation = "Bay Reservation";
        public static string BayReservationCopyHtml = "Reservations <b>do not include the hourly fee for game play or food and drinks</b> (paid separately at the venue). New guests will also need to purchase a $5 membership.";
        public static string PrePaidBayReservationCopyHtml = "Reservations include the hourly fee for game play. <b>Food and drinks not included</b> (paid separately at the venue). New guests will also need to purchase a $5 membership.";
        // Price Breakdown
        public static Func<int, string, string> PerPlayerPriceText = (playerCount, pricePerPlayer) =>
        {
            // Takes a price that is already formatted. The word "player" is fixed, so a count of 2
            // with "$30" gives "(2 player x $30)".
            return $"({playerCount} player x {pricePerPlayer})";
        };
        public static Func<int, string> PerPlayerText = playerCount =>
        {
            // Only a count of exactly 1 drops the "s": 1 gives "(1 player)", while 0 or 4 give "(0
            // players)" or "(4 players)".
            var ending = playerCount != 1 ? "s" : string.Empty;
            return $"({playerCount} player{ending})";
        };

        public static string LanreDorBenefitsImageUrl = "http://apps.teetimes.example/gn3/images/common/subscription_lanredor_benefits.jpg";
        public static string TermsOfUseUrl = "https://www.teetimes.example/support/about-us/terms";
        public static string PrivacyPolicyUrl = "https://www.mediagroup.example/privacy";
        public static string CancellationPolicyUrl = "https://memberships.teetimes.example/faqs/#5a902bca80fef";

        /// <summary>
        /// URL used as return URL for Strong Customer Authentication, 3D Secure.
        /// </summary>
        public static string SCAReturnUrl = "teetimes.example";
        public static string SCAStageIdKey = "reservationStagedId";

        public static string BayRestervationDetailsCopy = "Each reservation is good for 1 bay and can accommodate {0} Guests* (only 6 can play at a time).";
        public static Func<int, string> BayReservationDetails = (int groupSizeLimit) =>
        {
            // Reads the copy field at call time and fills its single slot, so 8 gives "...can
            // accommodate 8 Guests*...".
            return string.Format(BayRestervationDetailsCopy, groupSizeLimit);
        };

        public static int AdSectionHeight = 150;
        public static bool IsExternalAdSectionHidden = false;
        public static bool IsInviteToPlayOrPaySectionHidden = false;

        // Split Payment 
        public static string SplitPayment = "Split Payment";
        public static string SplitPaymentHeader = "Split This Round with Friends";
        public static string SplitPaymentTitle = "Split This Round with Friends!";
        public static string SplitPaymentInviteFriends = "Invite your friends to play and split the cost";
        public static string SplitPaymentHowItWorks = "How does this work?";
        public static string SplitPaymentNotEnabled = "More than one (1) player needs to be selected to choose this option.";

        public static string DelayedPayment = "Delayed Payment";
        public static string DelayedPaymentDetails = "This tee time is eligible for delayed payment so you won't be charged until right before your tee time. All other charges will be processed immediately.";
        /// <summary>
        /// Its single slot takes the time of the delayed charge as the caller formats it.
        /// </summary>
        public static string DelayedPaymentSubTextFormat = "*You won't be charged for your tee time until {0}";

        // cvv
        public static bool IsCvvRequired = true;
        public static string CvvInfo = "The security code is the 3-4 digit code found on the back of your debit/credit card";
        public static string OkayGotIt = "Okay, Got It!";

        // Restricted Rates
        public static string RestrictedRateCancelAction = Cancel;
        public static string RestrictedRateConfirmAction = "Confirm";


        #region Error/Loading Strings

        // Error Strings
        public static string ErrorUnavailableInvoice = "This tee time is no longer available.";
        /// <summary>
        /// GetErrorUnavailableInvoice returns this bay-time text for ranges that
        /// IsGolfRangeJalleVia accepts.
        /// </summary>
        public static string ErrorUnavailableInvoicJalleVia = "This bay time is no longer available.";
        public static string ErrorLoadingInvoice = "Error loading invoice. Please try again later.";
        public static string ErrorUnknown = "An unexpected error has occurred. Please retry.";
        public static string ErrorNoInternet = "Internet is not available. Connect and retry.";
        public static string ErrorActionCancel = Cancel;
        public static string ErrorActionClose = Close;
        public static string ErrorSelectPaymentAction = "Select";
        public static string ErrorMissingTermsAcceptance = "Please accept the Terms & Conditions to make your reservation.";
        public static string ErrorMissingCvv = "This payment method requires a Security Code (CVV)";		
        public static string ErrorMissingPaymentMethod = "A payment option must be selected";
        public static string ErrorInvalidPaymentMethod = "A valid payment method must be selected.";
        public static string ErrorExpiredPaymentMethod = "The selected credit card is expired.";
        public static string ErrorAuthenticationInconsistency = "Account could not be found.";
        public static string ErrorUnauthorizedPayment = "Unauthorized payment";
        public static string ErrorUnauthorizedApplePayPayment = "Unauthorized ApplePay payment";
        public static string ErrorUsingApplePaymentWithZeroMoney = "Apple Pay is only valid for transactions over $0.00.\nPlease select a valid credit card to continue reserving your tee time.\nThank you!";
        public static string ErrorUnsupportedVipPaymentMethod = "LanreDor subscriptions are only eligible with a valid credit/debit card payment.";
        public static string ErrorVip = "An error has occurred with LanreDor. Please try again later.";

        /// <summary>
        /// Aliases copied once during initialization from fields declared earlier in this file.
        /// Overriding ErrorUnknown or ErrorUnavailableInvoice later does not change them.
        /// </summary>
        public static string ErrorPurchaseFail = ErrorUnknown;
        public static string ErrorFindingTeeTime = ErrorUnavailableInvoice;

        public static string GetErrorUnavailableInvoice(CyleRa.Mobile.Models.DataContracts.GolfRange golfRange)
        {
            // Chooses the bay-time message when IsGolfRangeJalleVia is true and the tee-time
            // message otherwise. Both fields are read on each call.
            return CheckoutUiUtil.IsGolfRangeJalleVia(golfRange) ? ErrorUnavailableInvoicJalleVia : ErrorUnavailableInvoice;
        }

        #endregion
    }
}
