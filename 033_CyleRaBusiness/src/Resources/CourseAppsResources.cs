/*
 * Holds the user-facing text for course app screens: scorecards, inbox, online store membership
 * and gift-certificate purchase, checkout, account and membership info, and form labels. It also
 * holds three preset gift-certificate amounts. Every member is a public static field, not const or
 * readonly, so any code can reassign it at runtime and later readers see the new value. Strings
 * with {0}, {1} and so on are composite format strings. string.Format throws FormatException if it
 * gets fewer arguments than the highest index plus one.
 */
using System;

namespace CyleRa.Business.Resources
{
    public static class CourseAppsResources
    {
        /// <summary>
        /// Titles for the screen listing past rounds and for a course's own scorecard.
        /// </summary>
        public static string PastRoundsScorecardTitle = "Past Rounds";
        public static string ViewCourseScorecardTitle = "View Course Scorecard";

        /// <summary>
        /// Empty-state messages for the inbox notification and promotion lists. The first uses a
        /// typographic apostrophe, so comparing it with text typed with a plain apostrophe will not
        /// match.
        /// </summary>
        public static string InboxNoNotificationsMessage = "You’re up to date! Check back soon!";
        public static string InboxNoPromotionsMessage = "You have no active promotions, check back soon!";

        /// <summary>
        /// Online store page title and its two tabs. The tab titles and the matching headers below
        /// hold the same text in separate fields, so changing one leaves the other.
        /// </summary>
        public static string OnlineStorePageTitle = "Online Store";
        public static string OnlineStoreMembershipTabTitle = "Membership";
        public static string OnlineStoreGiftCertificateTabTitle = "Gift Certificate";
        /// <summary>
        /// Both empty-tab messages hold identical text but are separate fields.
        /// </summary>
        public static string OnlineStoreNoMembershipsMessage = "Check back soon!";
        public static string OnlineStoreNoGiftCertificatesMessage = "Check back soon!";
        public static string OnlineStoreViewDetailsButton = "View Details";

        public static string OnlineStoreMembershipHeader = "Membership";
        public static string OnlineStoreGiftCertificateHeader = "Gift Certificate";

        /// <summary>
        /// Short labels for the four payment frequencies. The same four frequencies appear again in
        /// two other phrasings below.
        /// </summary>
        public static string OnlineStorePaymentFrequencyOneTime = "One time fee";
        public static string OnlineStorePaymentFrequencyMonthly = "Monthly";
        public static string OnlineStorePaymentFrequencyQuarterly = "Quarterly";
        public static string OnlineStorePaymentFrequencyAnnual = "Annual";

        /// <summary>
        /// Second phrasing of the frequencies, as "… payment" labels with mixed capitalisation.
        /// </summary>
        public static string OnlineStorePaymentOneTime = "One Time Payment";
        public static string OnlineStorePaymentMonthly = "Monthly payment";
        public static string OnlineStorePaymentQuarterly = "Quarterly payment";
        public static string OnlineStorePaymentAnnual = "Annual payment";

        /// <summary>
        /// Lowercase suffix forms. Quarterly is spelled out as "per three months", not "per
        /// quarter".
        /// </summary>
        public static string OnlineStorePaymentFrequencyPerOneTime = "one time payment";
        public static string OnlineStorePaymentFrequencyPerMonth = "per month";
        public static string OnlineStorePaymentFrequencyPerQuarter = "per three months";
        public static string OnlineStorePaymentFrequencyPerYear = "per year";

        /// <summary>
        /// Headers that name the chosen membership and the chosen payment plan.
        /// </summary>
        public static string OnlineStoreMembershipSelectedHeader = "Membership Selected";
        public static string OnlineStorePaymentPlanSelectedHeader = "Payment Plan Selected";

        /// <summary>
        /// Row labels for the payment summary, from initiation fee through subtotal, fees, taxes
        /// and paid amount to grand total and amount due at the course.
        /// </summary>
        public static string OnlineStorePaymentSummaryHeader = "Payment Summary";
        public static string OnlineStorePaymentOneTimeInitiationFeeHeader = "One Time Initiation Fee";
        public static string OnlineStorePaymentSubtotalHeader = "Subtotal";
        public static string OnlineStorePaymentConvenienceFeeHeader = "Convenience Fee";
        public static string OnlineStorePaymentTaxesHeader = "Estimated Taxes";
        public static string OnlineStorePaymentPaidHeader = "Paid";
        public static string OnlineStorePaymentGrandTotalHeader = "Grand Total";
        public static string OnlineStorePaymentDueAtCourseHeader = "Due at Course";


        /// <summary>
        /// Policy section header and the names of two policies.
        /// </summary>
        public static string OnlineStorePoliciesHeader = "Notes & Policies";
        public static string OnlineStoreTermsOfUse = "Terms Of Use";
        public static string OnlineStorePrivacyPolicy = "Privacy Policy";
        public static string OnlineStoreAgreeToMembershipPoliciesNoneExtra = "By accepting and completing this reservation, I agree to the {0}, {1}.";
        /// <summary>
        /// Three slots; the third is joined with ", and". Passing only two arguments makes
        /// string.Format throw.
        /// </summary>
        public static string OnlineStoreAgreeToMembershipPoliciesOneExtra = "By accepting and completing this reservation, I agree to the {0}, {1}, and {2}.";
        /// <summary>
        /// Four slots; the last two are joined as "{2} and {3}". For example, the two membership
        /// policy names fill the end as "…, and Membership Terms and Conditions and Membership
        /// Cancellation Policy."
        /// </summary>
        public static string OnlineStoreAgreeToMembershipPoliciesTwoExtra = "By accepting and completing this reservation, I agree to the {0}, {1}, and {2} and {3}.";

        /// <summary>
        /// These two hold exactly the same text as the membership NoneExtra and OneExtra strings
        /// above, in separate fields.
        /// </summary>
        public static string OnlineStoreAgreeToPoliciesNoneExtra = "By accepting and completing this reservation, I agree to the {0}, {1}.";
        public static string OnlineStoreAgreeToPoliciesOneExtra = "By accepting and completing this reservation, I agree to the {0}, {1}, and {2}.";

        /// <summary>
        /// Terms names for each product kind, membership and gift certificate.
        /// </summary>
        public static string OnlineStoreMembershipTermsAndConditions = "Membership Terms and Conditions";
        public static string OnlineStoreGiftCertificateTermsAndConditions = "Gift Certificate Terms and Conditions";

        /// <summary>
        /// Cancellation policy names for each product kind, followed by confirmation screen text.
        /// </summary>
        public static string OnlineStoreMembershipCancellationPolicy = "Membership Cancellation Policy";
        public static string OnlineStoreGiftCertificateCancellationPolicy = "Gift Certificate Cancellation Policy";
        public static string OnlineStoreConfirmationHeader = "Confirmation";
        public static string OnlineStoreCloseButton = "Close";

        /// <summary>
        /// Payment section header, and the text shown when no card is chosen.
        /// </summary>
        public static string OnlineStorePaymentSectionHeader = "Payment";
        public static string OnlineStorePaymentNoCardText = "Select Payment Method";

        /// <summary>
        /// One slot. For example, "Example Course" gives "Thank you for choosing Example Course!"
        /// </summary>
        public static string OnlineStoreThankYouMessage = "Thank you for choosing {0}!";
        public static string OnlineStoreOrderConfirmationTitle = "Here is your order confirmation:";
        /// <summary>
        /// One slot. For example, 1042 gives "Order #1042".
        /// </summary>
        public static string OnlineStoreOrderNumber = "Order #{0}";

        /// <summary>
        /// Labels for the membership details screen.
        /// </summary>
        public static string OnlineStoreMembershipDetailsMembershipDescription = "Membership Description";
        public static string OnlineStoreMembershipDetailsPaymentPlan = "Payment Plan";
        public static string OnlineStoreMembershipDetailsPaymentPlanDescription = "Payment plan description";
        public static string OnlineStoreMembershipDetailsContinueToPurchase = "Continue to Purchase";
        public static string OnlineStoreMembershipDetailsOtherMembershipPrograms = "Other Membership Programs";

        /// <summary>
        /// The text already ends with a colon, so callers add only the amount.
        /// </summary>
        public static string OnlineStorePaymentPlanInitiationFeeTitle = "One time initiation fee:";

        /// <summary>
        /// Page titles for tee times and reservations.
        /// </summary>
        public static string TeeTimesPageTitle = "Tee Times";
        public static string ReservationsPageTitle = "Reservations";

        /// <summary>
        /// Titles for checkout and for the membership and gift card detail views.
        /// </summary>
        public static string CheckoutTitle = "Checkout";
        public static string MembershipDetails = "Membership Details";
        public static string GiftCardDetails = "Gift Card";

        
        /// <summary>
        /// Titles for order detail pages and the payments page.
        /// </summary>
        public static string MembershipOrderDetailsTitle = "Membership Order Details";
        public static string GiftCertificateOrderDetailsTitle = "Gift Certificate Order Details";
        public static string PaymentsPageTitle = "Payments";


        // ==================================================
        // Gift Certificate - Landing
        // ==================================================

        public static string GiftCertificateDetails = "Gift Certificate";
        /// <summary>
        /// Help paragraph shown on the gift certificate landing.
        /// </summary>
        public static string GiftCertificateHelpText = "Give the gift of golf with an online gift certificate. Select a value, personalize it with your message, and have it emailed to a friend or loved one immediately. It's the perfect present for any special occasion!";
        public static string GiftCertificateCardValueLabel = "Card value";
        public static string GiftCertificateCardOtherValues = "Other Amount";
        /// <summary>
        /// Preset amounts 25, 50 and 100. Convert.ToDecimal turns each double literal into an exact
        /// decimal. Like the strings, they can be reassigned at runtime.
        /// </summary>
        public static decimal GiftCertificateCardValueInUsd1 = Convert.ToDecimal(25.0);
        public static decimal GiftCertificateCardValueInUsd2 = Convert.ToDecimal(50.0);
        public static decimal GiftCertificateCardValueInUsd3 = Convert.ToDecimal(100.0);

        // ==================================================
        // Gift Certificate - Recipient
        // ==================================================

        public static string GiftCertificateDeliveryDetailsTitle = "Enter your delivery details";
        /// <summary>
        /// Labels for the delivery form.
        /// </summary>
        public static string GiftCertificateDeliveryDetailsRecipientName = "Recipient Name";
        public static string GiftCertificateDeliveryDetailsRecipientEmail = "Recipient Email";
        /// <summary>
        /// The "Deliver Immediately" text also appears as the date placeholder below, in a separate
        /// field.
        /// </summary>
        public static string GiftCertificateDeliveryDateImmediately = "Deliver Immediately";
        public static string GiftCertificateRequiredLabel = "Required";
        public static string GiftCertificateMessageTitle = "Gift Message";
        public static string GiftCertificateDeliveryDateTitle = "Delivery Date";
        public static string GiftCertificateDeliveryDatePlaceholder = "Deliver Immediately";
        public static string GiftCertificateTotalLabel = "Total:";
        public static string GiftCertificatePurchaseButtonLabel = "Continue to Purchase";
        public static string GiftCertificatePriceTitle = "Price";
        public static string GiftCertificateMessageLabel = "Message";

        // ==================================================
        // Gift Certificate - Checkout
        // ==================================================

        public static string GiftCertificateCheckoutTitle = "Checkout";
        public static string GiftCertificateCheckoutBuyButton = "Buy Now";

        // Checkout Invoice Sub-Page
        public static string GiftCertificateCheckoutInvoiceHeader = "Summary";
        /// <summary>
        /// Invoice summary labels. Most end with a colon; the taxes and total labels do not.
        /// </summary>
        public static string GiftCertificateCheckoutGiftCertificateLabel = "Gift Certificate";
        public static string GiftCertificateCheckoutDeliveryDateLabel = "Delivery Date:";
        public static string GiftCertificateCheckoutRecipientLabel = "Recipient:";
        public static string GiftCertificateCheckoutMessageLabel = "Message:";
        public static string GiftCertificateCheckoutTaxesLabel = "Estimated Taxes";
        public static string GiftCertificateCheckoutTotalLabel = "Grand Total";

        // Policy Text format string
        public static string GiftCertificatePolicy = "{0}, {1}, and {2}";

        /// <summary>
        /// Titles for featured products, partner search and the social profile.
        /// </summary>
        public static string FeaturedProductsTitle = "Frequently bought together";
        public static string FeaturedProductsPurchaseFailed = "Product Purchase Failed";
        public static string PartnerBookingSearchTitle = "Search Player Partner";
        public static string PartnerBookingNoUsersFound = "No Users Found";
        public static string SocialProfileViewTitle = "My Account";
        public static string SocialProfileEdit = "Edit Account";
        public static string SocialProfileAccountInformation = "Account Information";

        /// <summary>
        /// One slot for the expiry text. The caller formats the date before passing it.
        /// </summary>
        public static string MembershipInfoExpiration = "Member through {0}";
        public static string MembershipInfoTitle  = "Membership";
        public static string MembershipView = "View Memberships";
        public static string MembershipInfoSectionTitle = "Membership Information";
        /// <summary>
        /// One slot for the start date, also formatted by the caller.
        /// </summary>
        public static string MembershipInfoStartDate = "Member Since {0}";
        /// <summary>
        /// One slot. For example, "8812" gives "Member ID: 8812".
        /// </summary>
        public static string MembershipInfoID = "Member ID: {0}";
        public static string MembershipInfoNotFound = "Membership information not found";

        /// <summary>
        /// Validation messages for the gift certificate form fields.
        /// </summary>
        public static string ErrorInvalidPrice = "The selected amount is not valid.";
        public static string ErrorMissingRecipientName = "Please enter a valid Recipient Name.";
        public static string ErrorInvalidRecipientEmail = "Please enter a valid Recipient Email.";
        public static string ErrorMissingGiftMessage = "Please enter a valid Message.";
        public static string ErrorInvalidDeliveryDate = "Please enter a valid Delivery Date.";

        /// <summary>
        /// Generic form buttons and field markers. "NA" is the text for a field with no value
        /// available.
        /// </summary>
        public static string FormCancelLabel = "Cancel";
        public static string FormOkLabel = "OK";
        public static string FormEditLabel = "Edit";
        public static string FormFieldNotAvailableLabel = "NA";
        public static string FormFieldRequiredLabel = "Required";
        public static string FormFieldOptionalLabel = "Optional";

    }
}
