/*
 * Copies values from the app configuration (AppConfigService.Configs) and from fixed constants
 * into static resource and module-config properties used by checkout, VIP, course play, menus,
 * deep links and authentication. SetConfigValues runs a fixed list of setter delegates in order,
 * and each one goes through TrySetValues, so a throw in one setter is logged and the remaining
 * setters still run. The setters share state only through these static targets, so list order
 * decides which write wins: SetCheckoutExtraItem sets ShowScheduledPaymentTextAlways from a
 * constant, and SetCheckout, which runs later, overwrites it from configuration.
 */
using System;
using System.Linq;
using CyleRa.Business.Common;
using CyleRa.Business.Services;
using CyleRa.Business.Services.DeepLinks.Util;
using CyleRa.Business.Service;
using CyleRa.Business.ViewModels.MenuSettings;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.Service;
using CyleRa.Model;
using CyleRa.Mobile.Util.DeepLinks;
using Cylera.Mobile.Services.Authentication.ViewModels;
using CyleRa.Social.ViewModels.Utils;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.VIP;

namespace CyleRa.Business.Services.AppConfig
{

    public static class SolreZoConfigUtil
    {
        /// <summary>
        /// Resolved through Locator on every access rather than cached.
        /// </summary>
        public static IStringLocalizerService LocalizerService => Locator.Get<IStringLocalizerService>();

        public static IPlatformService PlatformService => Locator.Get<IPlatformService>();

        public static void SetConfigValues()
        {
            // The array mixes method groups with the SetSamsung field, so it holds whatever
            // delegate SetSamsung refers to at the moment this runs.
            var operations = new[]
            {
                SetMetadata,
                SetAccountCredit,
                SetAlternateTeeTimes,
                SetAppInfo,
                SetCheckoutExtraItem,
                SetFeedback,
                SetGolferProfile,
                SetMasterpass,
                SetMisc,
                SetAdOverlay,
                SetGolfClubTradeIn,
                SetSponsors,
                SetQuickLinks,
                SetSamsung,
                SetScoringSummary,
                SetSearch,
                SetSettings,
                SetSharing,
                SetVip,
                SetVipIds,
                SetVipSideCart,
                SetVipUrls,
                SetRateApp,
                SetCheckout,
                SetSmartPlay,
                SetGeoFence,
                SetUniversalOptIn,
                SetDeveloperMode,
                SetAlternateTeetime,
                SetHotDealSponsor,
                SetTeetimeSummaryConfig,
                SetAuthenticationResources,
                DeepLinksConfig,
                SetMenuAdConfigs
            };
            // A setter that throws partway keeps any assignments it made before the throw, and the
            // loop moves on to the next setter.
            foreach (var action in operations)
                TrySetValues(action);
        }

        private static void SetMetadata()
        {
            // The null-conditional means a missing Metadata section saves nothing and does not
            // throw.
            Configs.Metadata?.Save();
        }

        private static void DeepLinksConfig()
        {
            GnDeepLinkUtil.GnBaseUrl = DeepLinkConstants.BaseDomainUrl;
        }

        /// <summary>
        /// A public field rather than a method, so other code can replace this delegate before
        /// SetConfigValues runs; a null value would throw inside TrySetValues and be logged.
        /// </summary>
        public static Action SetSamsung = () =>
        {
        };

        private static void SetAuthenticationResources()
        {
            // ToArray gives the resource its own new array built from the constant sequence.
            AuthenticationModuleResource.LoginViewBenefits = CyleRaAccountResourcesConstant.LoginViewBenefits.ToArray();
            SettingsResource.AccountUrl = CyleRaAccountResourcesConstant.AccountDataUrl;
        }

        private static void SetTeetimeSummaryConfig()
        {
        }

        private static void SetHotDealSponsor()
        {
        }

        private static void SetAlternateTeetime()
        {
        }

        /// <summary>
        /// Re-reads AppConfigService.Configs on every access, so each setter sees the configuration
        /// current at that moment; if it is null, most setters throw and are logged by
        /// TrySetValues.
        /// </summary>
        private static SolreZo.AppConfig.CyleRaConfig Configs => AppConfigService.Configs;

        /// <summary>
        /// Catches every exception type; the log names this class and TrySetValues, so the failing
        /// setter can be identified only from the exception's stack trace.
        /// </summary>
        private static void TrySetValues(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(SolreZoConfigUtil), nameof(TrySetValues));
            }
        }

        #region solrezo property setters

        private static void SetAccountCredit()
        {
            PaymentManagerResource.AccountCreditTerms = Configs.AccountCredit.TermsSummary;
        }

        private static void SetAlternateTeeTimes()
        {
        }

        private static void SetAppInfo()
        {
            CommonText.BrandName = CyleraUiConstant.BrandName;
            CommonText.JoinGnSms = CyleraUiConstant.JoinGnSms;
            // Runs after both CommonText constants are set, so a missing AppInfo section leaves
            // those two assigned and the checkout brand name unset.
            CommonText.PrivacyPolicyDestinationUrl = Configs.AppInfo.PrivacyPolicyUrl;
            TeeTimeCheckoutFlowResource.BrandName = CyleraUiConstant.BrandName;
        }

        private static void SetCheckoutExtraItem()
        {
            // A null CheckoutExtraItem throws on the next line, before any checkout resource in
            // this method is assigned.
            var tempCheckoutExtra = Configs.CheckoutExtraItem;
            TeeTimeCheckoutFlowResource.VoxYesElection = tempCheckoutExtra.ElectionText;
            TeeTimeCheckoutFlowResource.VoxPolicyUrl = tempCheckoutExtra.PrivacyUrl;
            TeeTimeCheckoutFlowResource.VoxViewPolicy = tempCheckoutExtra.LinkText;

            // Looked up by key from the localizer at setup time, so the resource holds the string
            // for the culture active when this runs.
            TeeTimeCheckoutFlowResource.DefaultCurrencyCode = LocalizerService["defaultCurrencyCode"];
            TeeTimeCheckoutFlowResource.ConvenienceFeeLabel = LocalizerService["convenienceFeeLabel"];
            TeeTimeCheckoutFlowResource.TermsOfUseUrl = CheckoutConstant.TermsOfUseUrl;
            TeeTimeCheckoutFlowResource.HideEstimatedTaxes = CheckoutConstant.HideEstimatedTaxes;
            TeeTimeCheckoutFlowResource.ShowTotalPriceDisclaimer = CheckoutConstant.ShowTotalPriceDisclaimer;
            TeeTimeCheckoutFlowResource.TotalPriceDisclaimerText = CheckoutConstant.TotalPriceDisclaimerText;
            TeeTimeCheckoutFlowResource.ShowScheduledPaymentTextAlways = CheckoutConstant.ShowScheduledPaymentTextAlways;
            // These three null-conditional chains give null rather than throwing when a section is
            // absent, unlike the direct Configs.Checkout reads below; a missing Checkout section
            // throws there and skips the bay-reservation and CVV settings.
            TeeTimeCheckoutFlowResource.EmailOptInLabelHtml = Configs?.UniversalOptIn?.EmailOptInLabelHtml;
            TeeTimeCheckoutFlowResource.EmailOptInPopUpText = Configs?.UniversalOptIn?.EmailOptInPopUpText;
            TeeTimeCheckoutFlowResource.PrivacyPolicyUrl = Configs?.AppInfo?.PrivacyPolicyUrl;
            TeeTimeCheckoutFlowResource.PrivacyPolicy = "Privacy Policy";

            CyleRa.Checkout.Service.RedeemPromoCodesResource.PromoBoxAndBottomSheetTitle = CheckoutConstant.PromoBoxAndBottomSheetTitle;
            CyleRa.Checkout.Service.RedeemPromoCodesResource.AutoAppliedCodes = Business.CheckoutFlow.TeeTimeCheckoutPromoUtil.GetAutoApplyPromoCode();
            TeeTimeCheckoutFlowResource.ShowEstimatedSavings = Configs.Checkout.ShowEstimatedSavings;
            TeeTimeCheckoutFlowResource.CustomerProfileAttributesAttributeName = Configs.Checkout.CustomerProfileAttributesAttributeName;
            TeeTimeCheckoutFlowResource.EstimatedSavingsDisplayThresHoldPercentInt = Configs.Checkout.EstimatedSavingsDisplayThresHoldPercentInt;
            TeeTimeCheckoutFlowResource.HideBayReservationSection = Configs.Checkout.HideBayReservationSection;

            // The resource is overwritten only when the configured text is non-blank; null, empty
            // or whitespace-only text leaves the resource's existing value in place.
            if (!string.IsNullOrWhiteSpace(Configs?.Checkout?.BayReservationCopyHtml))
            {
                TeeTimeCheckoutFlowResource.BayReservationCopyHtml = Configs.Checkout.BayReservationCopyHtml;
            }
            
            if (!string.IsNullOrWhiteSpace(Configs?.Checkout?.PrePaidBayReservationCopyHtml))
            {
                TeeTimeCheckoutFlowResource.PrePaidBayReservationCopyHtml = Configs.Checkout.PrePaidBayReservationCopyHtml;
            }

            if (!string.IsNullOrWhiteSpace(Configs?.Checkout?.BayRestervationDetailsCopy))
            {
                TeeTimeCheckoutFlowResource.BayRestervationDetailsCopy = Configs.Checkout.BayRestervationDetailsCopy;
            }

            // Fallbacks apply when the chain yields null: CVV is not required, and the external ad
            // section is hidden.
            TeeTimeCheckoutFlowResource.IsCvvRequired = Configs?.Checkout?.IsCvvRequired ?? false;
            TeeTimeCheckoutFlowResource.IsExternalAdSectionHidden = Configs?.Checkout?.IsExternalAdSectionHidden ?? true;
        }

        private static void SetFeedback()
        {
        }

        private static void SetGolferProfile()
        {
            // A missing MaleHandicap throws before either female value is set.
            var maleHandicap = Configs.GolferProfile.MaleHandicap;
            CoursePlayModuleConfig.DefaultHandicapMale = maleHandicap.Default;
            CoursePlayModuleConfig.MaxHandicapMale = maleHandicap.Maximum;

            var femaleHandicap = Configs.GolferProfile.FemaleHandicap;
            CoursePlayModuleConfig.DefaultHandicapFemale = femaleHandicap.Default;
            CoursePlayModuleConfig.MaxHandicapFemale = femaleHandicap.Maximum;
        }

        private static void SetMasterpass()
        {
            // The MasterPass ad is always off; the configuration's IsShowAd controls the payment
            // manager ad instead.
            CheckoutModuleConfig.ShowMasterPassAd = false;
            CheckoutModuleConfig.ShowPaymentManagerAd = Configs.Masterpass.IsShowAd;
            CheckoutModuleConfig.MasterPassAdUrl = Configs.Masterpass.AdOpenUrl;
        }

        private static void SetMisc()
        {
        }

        private static void SetAdOverlay()
        {
        }

        private static void SetGolfClubTradeIn()
        {
            MenuResource.GolfClubTradeInUrl = Configs.GolfClubTradeIn.TradeInUrl;
        }

        private static void SetSponsors()
        {
        }

        private static void SetQuickLinks()
        {
        }

        private static void SetScoringSummary()
        {
            ScoringSummaryConfig.StrokePlay = Configs.ScoringSummary.StrokePlay;
            ScoringSummaryConfig.MatchPlay = Configs.ScoringSummary.MatchPlay;
            ScoringSummaryConfig.TeamFourBall = Configs.ScoringSummary.TeamFourBall;
            ScoringSummaryConfig.TeamFoursome = Configs.ScoringSummary.TeamFoursome;
            ScoringSummaryConfig.TeamGreensome = Configs.ScoringSummary.TeamGreensome;
            ScoringSummaryConfig.IndividualSkins = Configs.ScoringSummary.IndividualSkins;
            ScoringSummaryConfig.TeamSkins = Configs.ScoringSummary.TeamSkins;
            ScoringSummaryConfig.StandardStableford = Configs.ScoringSummary.StandardStableford;
            ScoringSummaryConfig.ModifiedStableford = Configs.ScoringSummary.ModifiedStableford;
        }

        private static void SetSearch()
        {
        }

        private static void SetSettings()
        {
            // Compared case-insensitively by lowering first: "Yards" becomes "yards" and picks
            // YARDS, while any other text, such as "Meters" or "feet", picks METERS; a null value
            // throws, leaving the previous default.
            CoursePlayModuleConfig.DefaultUnitMeasurement = Configs.Settings.UnitOfMeasureDefault.ToLower() == "yards" ? UnitMeasurement.YARDS : UnitMeasurement.METERS;
        }

        private static void SetSharing()
        {
        }

        private static void SetVip()
        {
            VipResource.CancellationPolicyCopy = Configs.Vip.CancellationPolicy;
            VipResource.VipCustomerServiceNumber = Configs.Vip.CustomerServicePhoneNumberUs;
            // Only dashes are removed: "123-456-7890" becomes "1234567890", and spaces or
            // parentheses would remain.
            VipResource.VipCustomerServiceNumberUnformatted = Configs.Vip.CustomerServicePhoneNumberUs.Replace("-", string.Empty);

            TeeTimeCheckoutFlowResource.VipPurchasedDetails = Configs.Vip.FeaturesSummary;
            TeeTimeCheckoutFlowResource.LanreDorBenefitsImageUrl = Configs.Vip.LanreDorBenefitsImageUrl;
            VipResource.TermsAndConditionsCopy = Configs.Vip.TermsAndConditions;
            VipResource.VipTermsAndConditionsWebUrl = Configs.Vip.TermsUrl;
            VipResource.VipFaqWebUrl = Configs.Vip.FaqUrl;
            VipResource.UnsupportedCountryDialogErrorTitle = Configs.Vip.UnsupportedCountryDialogErrorTitle;
            VipResource.UnsupportedCountryDialogErrorMessage = Configs.Vip.UnsupportedCountryDialogErrorMessage;

            // ToList throws on a null CountryAvailability, which leaves the VIP resources above
            // already set and SupportedCountries unchanged.
            var countryCodes = Configs.Vip.CountryAvailability.ToList();
            string[] supportedCountries = countryCodes.ToArray();
            VipConfig.SupportedCountries = supportedCountries;
        }

        private static void SetVipIds()
        {
            // For the default product only the three id fields are set here; the four named
            // products get the full field copy through CopyProductFields, and SetVipUrls later
            // sets the default product's page URL.
            var defaultProduct = VipConfig.Default;
            defaultProduct.ProductTypeId = Configs.VipIds.ProductTypeId;
            defaultProduct.ProductId = Configs.VipIds.ProductId;
            defaultProduct.ProductPriceId = Configs.VipIds.ProductPriceId;
            CopyProductFields(VipConfig.LanreDorMonthly, Configs.VipIds.LanreDorMonthly);
            CopyProductFields(VipConfig.LanreDorAnnual, Configs.VipIds.LanreDorAnnual);
            CopyProductFields(VipConfig.LanreDorPlus, Configs.VipIds.LanreDorPlus);
            CopyProductFields(VipConfig.LanreDorUpgrade, Configs.VipIds.LanreDorUpgrade);
        }

        /// <summary>
        /// Overwrites exactly these ten fields on the existing destination and leaves its other
        /// fields as they were; a null source or destination throws.
        /// </summary>
        internal static void CopyProductFields(VipProduct destination, SolreZo.AppConfig.MembershipProduct source)
        {
            destination.UseRenewalPrice = source.UseRenewalPrice;
            destination.Enabled = source.Enabled;
            destination.ProductTypeId = source.ProductTypeId;
            destination.ProductId = source.ProductId;
            destination.ProductPriceId = source.ProductPriceId;
            destination.ProductSidecartDetails = source.ProductSidecartDetails;
            destination.ShortDescriptionText = source.ShortDescriptionText;
            destination.ShortSubDescriptionText = source.ShortSubDescriptionText;
            destination.LogoImageUrl = source.LogoImageUrl;
            destination.ProductName = source.ProductName;
        }

        private static void SetVipSideCart()
        {
            // PurchaseVipDescription and AgreementHtml are lambdas, so they read Configs each time
            // they are invoked and pick up later configuration, throwing then if VipSideCart is
            // null; the other properties take the value once, now.
            TeeTimeCheckoutFlowResource.PurchaseVipDescription = () => Configs.VipSideCart.CheckoutToggleHtml;
            TeeTimeCheckoutFlowResource.VipMoreUrl = Configs.VipSideCart.LearnMoreUrl;
            TeeTimeCheckoutFlowResource.VipPurchaseAdded = Configs.VipSideCart.PurchaseAddedMessage;
            TeeTimeCheckoutFlowResource.ConfirmRemoveVipPurchase = Configs.VipSideCart.PurchaseAcknowledgeRemoveMessage;
            TeeTimeCheckoutFlowResource.ErrorUnsupportedVipPaymentMethod = Configs.VipSideCart.PurchaseUnsupportedPaymentTypeMessage;
            SidecartCreateAccountResource.ContinueAction = Configs.VipSideCart.CreateAccountAction;
            SidecartCreateAccountResource.AgreementHtml = () => Configs.VipSideCart.CreateAccountAgreement;
        }

        private static void SetVipUrls()
        {
            // Runs after SetVipIds in the list, so the default product already carries its
            // configured ids when it gets its URL.
            VipConfig.Default.ProductPageUrl = Configs.VipUrls.DetailUrl;
        }

        private static void SetRateApp()
        {
        }

        private static void SetCheckout()
        {
            TeeTimeCheckoutData.SplitPaymentLeadTimeMinutes = Configs.Checkout.SplitPaymentLeadTimeMinutes;
            // Runs after SetCheckoutExtraItem, so this configured value replaces the constant
            // written there.
            TeeTimeCheckoutFlowResource.ShowScheduledPaymentTextAlways = Configs.Checkout.ShowScheduledPaymentTextAlways;
            // 180 is the fallback height when the chain yields null.
            int adSectionHeightForDroid = Configs.Checkout?.AdSectionDroidHeight ?? 180;
            // With no PlatformService the height is used as given; otherwise ToPlatformMeasure
            // converts it to the platform's measure.
            TeeTimeCheckoutFlowResource.AdSectionHeight = PlatformService?.ToPlatformMeasure(adSectionHeightForDroid) ?? adSectionHeightForDroid;
            // A null configured header keeps the resource's current header.
            ReservationHistoryDetailResource.AdWebViewHeader = Configs.Checkout.AdWebViewHeader ?? ReservationHistoryDetailResource.AdWebViewHeader;
            TeeTimeCheckoutFlowResource.IsInviteToPlayOrPaySectionHidden = Configs.Checkout.IsInviteToPlayOrPaySectionHidden;
            TeeTimeCheckoutFlowResource.SCAReturnUrl = "sca.booking.example";
        }

        private static void SetSmartPlay()
        {
        }

        private static void SetGeoFence()
        {
        }
        private static void SetUniversalOptIn()
        {
        }

        private static void SetDeveloperMode()
        {
        }

        private static void SetMenuAdConfigs()
        {
        }

        #endregion
    }
}
