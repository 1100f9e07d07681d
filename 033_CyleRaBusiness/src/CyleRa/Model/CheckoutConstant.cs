namespace CyleRa.Model
{
    /// <summary>
    /// Checkout defaults from the app's configuration file; the remote checkout config may
    /// replace the ones it also carries.
    /// </summary>
    public static class CheckoutConstant
    {
        public static string TermsOfUseUrl => CyleraConfigConstant.TermsOfUse;

        public static bool UseMembershipUrlImage { get; private set; } = CyleRaAppConfig.GetConfigValue(false, "useMembershipUrlImage");

        public static bool ShowScheduledPaymentTextAlways { get; private set; } = CyleRaAppConfig.GetConfigValue(false, "showScheduledPaymentTextAlways");

        public static bool IsAccountCreditApplicable { get; private set; } = CyleRaAppConfig.GetConfigValue(true, "isAccountCreditApplicable");

        public static bool IsGiftCardApplicable { get; private set; } = CyleRaAppConfig.GetConfigValue(true, "isGiftCardApplicable");

        public static bool IsGuestCheckoutEnabled { get; private set; } = CyleRaAppConfig.GetConfigValue(false, "isGuestCheckoutEnabled");

        public static bool IsApplePayEnabled { get; private set; } = CyleRaAppConfig.GetConfigValue(false, "isApplePayEnabled");

        public static bool HideEstimatedTaxes { get; private set; } = CyleRaAppConfig.GetConfigValue(false, "hideEstimatedTaxes");

        public static bool ShowTotalPriceDisclaimer { get; private set; } = CyleRaAppConfig.GetConfigValue(false, "showTotalPriceDisclaimer");

        public static string TotalPriceDisclaimerText { get; private set; } = CyleRaAppConfig.GetConfigValue(string.Empty, "totalPriceDisclaimerText");

        public static string PromoBoxAndBottomSheetTitle { get; private set; } = CyleRaAppConfig.GetConfigValue("Promo Code", "promoBoxAndBottomSheetTitle");
    }
}
