/*
 * Gathers the checkout action keys as public static string fields. Each field is set to a string
 * literal, and in most cases that literal matches the field name. Callers read a field to get its
 * key text.
 */
using System;

namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// List of keys found in CyleRa Checkout complete
    /// </summary>
    public static class CheckoutActionKey
    {
        #region Strings

        public static String VipMore = "VipMore";
        public static String SelectPayment = "SelectPayment";
        public static String AccountCreditPayment = "AccountCreditPayment";
        public static String GiftCardPayment = "GiftCardPayment";
        public static String AddPromoCode = "AddPromoCode";
        public static String TotalDueIsZero = "TotalDueIsZero";
        public static String VoxPolicy = "VoxPolicy";
        public static String TeeTimePolicyAgreement = "TeeTimePolicyAgreement";
        public static String PurchaseTeeTime = "PurchaseTeeTime";
        /// <summary>
        /// The value contains a space and a lower-case word, unlike the other keys, so it does not
        /// equal the field name.
        /// </summary>
        public static String PaymentMethod = "Payment method";
        public static String AddCreditCard = "AddCreditCard";
        public static String MasterPassLogin = "MasterPassLogin";
        public static String PayPalLogin = "PayPalLogin";
        /// <summary>
        /// The value drops the Login suffix, so it is "ApplePay" rather than the field name.
        /// </summary>
        public static String ApplePayLogin = "ApplePay";
        public static String ViewAccountCredit = "ViewAccountCredit";
        public static String AddGiftCard = "AddGiftCard";
        public static String ModifyReservation = "ModifyReservation";
        public static String CancelReservation = "CancelReservation";
        public static String OpenMasterPassSite = "OpenMasterPassSite";
        public static String PurchaseVip = "PurchaseVip";
        public static String SelectGolfBrands = "SelectGolfBrands";
        public static String TeeTimeConfirmationPrimaryAction = "TeeTimeConfirmationPrimaryAction";
        public static String WriteCourseReview = "WriteCourseReview";
        public static String AccountBalanceViewTransactionHistory = "AccountBalanceViewTransactionHistory";

        #endregion
    }
}
