/*
 * Collects the text shown on the VIP screens as public static members, some of them delegates that
 * build sentences from values passed in. The fields are not readonly and the later properties have
 * setters, so any text can be reassigned at runtime. Interpolated fields are evaluated once, when
 * the type initializes, and keep the values they saw then; reassigning VipCustomerServiceNumber
 * later does not change the copy built from it. Static field initializers run in textual order, so
 * a field read in an interpolation must be declared above the fields that use it, or it
 * contributes an empty string.
 */
using CyleRa.Checkout.Service;
using System;

namespace CyleRa.Checkout.VIP
{
    public static class VipResource
    {
        /// <summary>
        /// VipConfirmationViewModel.ProductName returns this when the product name is missing.
        /// </summary>
        public static string EmptyValueConst = "—";
        public static string Membership = "Membership";
        public static string MembershipCheckout = "Membership Checkout";
        public static string MembershipConfirmation = "Membership Confirmation";
        public static string MembershipSettings = "Membership Settings";
        public static string BecomeMember = "Become a Member";
        public static string Purchase = "Purchase";
        public static string BookATeeTime = "Book a Tee Time";
        public static string Close = "Close";
        public static string Select = "Select";
        public static string Apply = "Apply Rewards";
        public static string Undo = "Undo";
        public static string ProductInformation = "Product Information";
        public static string ProductDetails = "No Fees, 25% More Points, Worry Free";
        public static string ReviewAndPay = "Review & Pay";
        public static string Payment = "Payment";
        public static string PaymentConfirmation = "Payment Confirmation";
        public static string NameAndShippingAddress = "Name & Shipping Address";
        public static string NameAndShippingAddressDetails = "Please enter your correct name with valid mailing address. P.O. boxes are not accepted. No special characters allowed.";
        public static string TermsAndConditions = "Terms & Conditions";
        public static string SubscriptionSettings = "Subscription Settings";
        public static string MemberResources = "Member Resources";
        public static string AnnualSubscription = "Annual Subscription";
        public static string EstimatedTaxes = "Estimated Taxes";
        public static string Total = "Total";
        public static string Discounts = "Discounts";
        public static string Paid = "Paid";
        public static string PaymentMethod = "Payment Method";
        public static string PromoCode = "Promo Code";
        /// <summary>
        /// Reads BrandName once, during type initialization, so a later change to BrandName is not
        /// reflected here.
        /// </summary>
        public static string CyleRaTermsAndConditions = $"{TeeTimeCheckoutFlowResource.BrandName} Terms & Conditions";
        public static string FrequentlyAskedQuestions = "Frequently Asked Questions";
        public static string FAQ = "FAQ";
        public static string PurchaseDate = "Purchase Date";
        public static string ExpirationDate = "Expiration Date";
        public static string RenewalDate = "Renewal Date";
        public static string AutomaticRenewal = "Automatic Renewal";
        public static string CustomerService = "Customer Service";
        public static string VipCustomerServiceNumber = "+1 (800) 555-0199";
        /// <summary>
        /// Holds the same number as VipCustomerServiceNumber with spaces and punctuation removed;
        /// changing one requires changing the other.
        /// </summary>
        public static string VipCustomerServiceNumberUnformatted = "+18005550199";
        public static string CallCustomerSupport = "Call Customer Support";
        /// <summary>
        /// Declared below VipCustomerServiceNumber, which is why the number is already set when
        /// this string is built.
        /// </summary>
        public static string CallCustomerSupportCopy = $"We will happily help you with all of your booking requests and questions by calling us at {VipCustomerServiceNumber}, 7 days a week from 8AM - 8PM ET.";
        public static string CancellationPolicy = "Cancellation Policy";
        /// <summary>
        /// Embeds the formatted support number in the same way as CallCustomerSupportCopy, fixed
        /// when the type initializes.
        /// </summary>
        public static string CancellationPolicyCopy = $"You may cancel Your Membership any time within the first thirty (30) days after Your Membership purchase by calling the Golfer Care number at {VipCustomerServiceNumber} and requesting a membership cancellation; provided that You have not made an eligible CyleRa reservation or used any Program benefits since the date of Your Membership purchase. If You cancel within thirty (30) days of purchasing Your Membership and You have not made an eligible CyleRa reservation and have not used any Program benefits since the date of Your Membership purchase, CyleRa will refund Your Membership Fee in full. In the event, You purchase a Membership along-side a CyleRa reservation and have not used any Program benefits since the date of such purchase, CyleRa will refund Your Membership Fee in full. Other than the cancellation options outlined above, the Membership is non-cancellable and non-refundable during the membership period.";
        public static string VipTermsAndConditionsWebUrl = "https://memberships.teetimes.example/faqs/#terms";
        public static string VipFaqWebUrl = "https://www.teetimes.example/vip/faqs";
        public static string FirstName = "First Name";
        public static string LastName = "Last Name";
        public static string AddressLine1 = "Address Line 1";
        public static string City = "City";
        public static string StateOrProvince = "State or Province";
        public static string PostalCode = "Postal Code";
        public static string Country = "Country";
        public static string PhoneNumber = "Phone Number";
#pragma warning disable CS0618 // Type or member is obsolete
        [Obsolete("Use CyleRa.Mobile.Validation.Data.Validators")]
        public static string RegexPhoneNumber = "^(\\+\\d{1,2})?[\\s]?\\(?\\d{3}\\)?[\\s.-]?\\d{3}[\\s.-]?\\d{4}$";
#pragma warning restore CS0618 // Type or member is obsolete
        public static string ValidationErrorsTitle = "Please correct the following errors before purchasing";
        public static string PaymentOptionError = "A valid payment option is required.";
        public static string TermsAndConditionsError = "You must agree to the Terms and Conditions.";
        public static string UnsupportedCountryError = "You are not eligible to purchase a membership.";
        public static string UnsupportedCountryDialogErrorTitle = "We're sorry - this membership is currently only available to golfers in the U.S and Canada";
        public static string UnsupportedCountryDialogErrorMessage = "If your address is incorrect please update in Shipping Address section.";
        public static string UserProfileError = "A valid user profile is required.";
        /// <summary>
        /// Example: UserProfileFieldError("First Name") gives "A valid First Name is required."
        /// </summary>
        public static Func<string, string> UserProfileFieldError = (fieldName) => $"A valid {fieldName} is required.";
        public static string TermsAndConditionsCopy = "I agree to the Terms and Conditions of this membership and I understand that it will automatically renew at the end of the subscription. You can change your auto renew settings at any time from the membership settings screen.";
        /// <summary>
        /// The arguments are product name, then the renewal date already formatted as a string.
        /// </summary>
        public static Func<string, string, string> NoCreditCardCopy = (productName, automaticRenewalDate) => $"Your {productName} membership is set to renew automatically, but no payment method has been selected. Please choose or enter one before {automaticRenewalDate} to keep your VIP benefits.";
        /// <summary>
        /// The arguments are card type, then the last four digits; the following
        /// expiry-before-renewal delegate takes them in the same order.
        /// </summary>
        public static Func<string, string, string> CreditCardExpiredCopy = (creditCardType, creditCardLastFour) => $"Your {creditCardType} ending in {creditCardLastFour} has expired. Please update to automatically renew.";
        public static Func<string, string, string> CreditCardExpiresBeforeAutomaticRenewalCopy = (creditCardType, creditCardLastFour) => $"Your {creditCardType} ending in {creditCardLastFour} will expire before your membership renewal date. Please update to automatically renew.";
        public static Func<string, string, string> IsNotAutomaticRenewalCopy = (productName, expirationDate) => $"Your {productName} membership is set to end on {expirationDate} and will not renew.";
        /// <summary>
        /// The arguments are product name, renewal date and subtotal, each already formatted by the
        /// caller.
        /// </summary>
        public static Func<string, string, string, string> IsAutomaticRenewalCopy = (productName, automaticRenewalDate, automaticRenewalSubtotal) => $"Your {productName} membership will automatically renew on {automaticRenewalDate} for {automaticRenewalSubtotal} plus applicable taxes using the payment information below.";
        /// <summary>
        /// Example: ("04", "27") gives "Expires 04/27"; the parts are inserted as given, with no
        /// padding.
        /// </summary>
        public static Func<string, string, string> CreditCardExpirationDateCopy = (expirationMonth, expirationYear) => $"Expires {expirationMonth}/{expirationYear}";

        /// <summary>
        /// From here on the members are auto-properties with setters instead of fields, which reads
        /// the same at call sites.
        /// </summary>
        public static string RewardsAndPromoCodesTitle { get; set; } = "Rewards & Promo Codes";
        /// <summary>
        /// This prompt is used where rewards meet a free-trial membership, offering the full
        /// purchase instead.
        /// </summary>
        public static string RewardsAndPromoCodesDescription { get; set; } = "CYLERA Rewards cannot be applied to free trial memberships. Would you like to purchase the full membership and apply your rewards?";
        public static string RewardsAndPromoCodesApplyBtn { get; set; } = "Apply";
        public static string RewardsAndPromoCodesCancelBtn { get; set; } = "Cancel";
        public static string AskForRemovePromoCodeTitle { get; set; } = "Remove Promo Code";
        public static string AskForRemovePromoCodeDescription { get; set; } = "Are you sure?";
        /// <summary>
        /// This label, like the other texts in this group, can be replaced at runtime through its
        /// setter.
        /// </summary>
        public static string AskForRemovePromoCodeOkBtn { get; set; } = "Unapply Promo Code";
        public static string AskForRemovePromoCodeCancelBtn { get; set; } = "Cancel";
    }
}
