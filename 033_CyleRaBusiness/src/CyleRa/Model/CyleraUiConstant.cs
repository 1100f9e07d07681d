/*
 * Holds UI strings, flags and the onboarding screen data as static properties. Property
 * initializers run first, in declaration order, reading the brand name and ad progress-bar colour
 * from CyleRaAppConfig. The static constructor then builds the app-entry screen list and calls
 * Init, which re-reads the application name and replaces the spinner animation name.
 */
using System.Collections.Generic;
using CyleRa.Business.Services.AppEntryFlow.Models;

namespace CyleRa.Model
{
    public static class CyleraUiConstant
    {
        public static string ApplicationName { get; private set; } = "CyleRa";
        /// <summary>
        /// Must stay below ApplicationName: initializers run top to bottom, so moving it above
        /// would pass null instead of "CyleRa" as the first argument.
        /// </summary>
        public static string BrandName { get; private set;} = CyleRaAppConfig.GetConfigValue(ApplicationName, "applicationName");
        /// <summary>
        /// Built once from BrandName during initialization, so a later change to BrandName or
        /// ApplicationName does not update this text.
        /// </summary>
        public static string JoinGnSms { get; private set; } = "Join " + BrandName + " and book tee times 24/7 🏌\uFE0F www.teetimes.example/account/create";
        /// <summary>
        /// Readers always get the value Init sets, because the static constructor finishes before
        /// any property of this class is read.
        /// </summary>
        public static string SpinnerAnimationName { get; private set; } = "common_progress_loader";
        public static string SpinnerAnimationText { get; private set; } = "Loading...";
        public static string PartnerBookingPlayerColumnTitle { get; private set; } = "PLAYER";
        public static string PartnerBookingReservationColumnTitle { get; private set; } = "RESERVATION";
        public static string AppDisabledAlert { get; private set; } = "This app is currently unavailable, please try again later or contact a representative at the course for more details.";
        public static bool UseDefaultAppEntry { get; private set; } = true;
        public static bool EnableAppEntry { get; private set; } = true;
        public static List<AppEntryScreen> AppEntryData { get; private set; }
        public static string AppEntryBackground { get; private set; } = "background.png";
        public static bool UseTeetimeExpandedView { get; private set; } = false;
        public static bool IsGuestLoginEnabled { get; private set; } = false;
        public static HomeLayout HomeLayoutType { get; private set; } = HomeLayout.Welcome;
        /// <summary>
        /// "#000000" is passed as the default argument alongside the defaultAdProgressBarColor key.
        /// </summary>
        public static string DefaultAdProgressBarColor { get; private set; } = CyleRaAppConfig.GetConfigValue("#000000", "defaultAdProgressBarColor");
        public enum HomeLayout
        {
            Welcome,
            LogoCall
        }

        static CyleraUiConstant()
        {
            // Six screens in list order; any property a screen leaves unset keeps AppEntryScreen's
            // own default, so the fourth screen, for example, has ShowGPHeader but no HeaderText.
            AppEntryData = new List<AppEntryScreen> {
                new AppEntryScreen{
                    // Only this first screen sets ShowSkipButton explicitly, and the first two are
                    // the only screens given an Action.
                    HeaderText      = "Find the best courses near you",
                    IconFile        = "app_intro_1",
                    BodyText        = "Plan your next day out on the course from anywhere",
                    PrimaryButtonText = "Enable Location Services",
                    ShowSkipButton  = false,
                    Action          = AppEntryAction.Location
                },
                new AppEntryScreen {
                    HeaderText      = "Be the first to know",
                    IconFile        = "app_intro_2",
                    BodyText        = "With push notifications enabled, get exclusive access to tee time savings sent straight to your phone",
                    PrimaryButtonText = "",
                    Action          = AppEntryAction.Notifications
                },
                new AppEntryScreen{
                    HeaderText      = "Save time and enjoy your round",
                    IconFile        = "app_intro_4",
                    BodyText        = "Check in for your tee time from your phone and order food & beverages while you play.\n*at participating courses only",
                    BodyHTMLText    = "<div><p style=\"text-align:center;\">Check in for your tee time from your phone and order food & beverages while you play.<br><br><em>*at participating courses only<em></p></div>"
                },
                new AppEntryScreen {
                    ShowGPHeader    = true,
                    IconFile        = "app_intro_5",
                    BodyText        = "Save up to $350 per year with monthly tee time credits, waived fees, cancellation protection, extra Rewards points and more!",
                },
                new AppEntryScreen{
                    HeaderText      = "Earn free golf",
                    IconFile        = "app_intro_6",
                    BodyText        = "Earn 1 point for each $1 you pay towards Hot Deals tee times and convenience fees.",
                    BodyHTMLText    = "<div><p style=\"text-align:center;\">Earn 1 point for each $1 you pay towards <img src=\"http://apps.teetimes.example/gn3/images/common/Hot-Deals-Icon.png\" alt=\"Hot Deals\" height=\"17px\" width=\"83px\"/> tee times and convenience fees.</p></div>"
                },
                new AppEntryScreen{
                    HeaderText      = "Book your next tee time!",
                    IconFile        = "app_intro_7",
                    PrimaryButtonText = "Search Courses Near Me"
                },
            };

            Init();
        }

        private static void Init()
        {
            // Re-reads applicationName with the initializer value as the first argument. BrandName
            // was already computed from the same call, and JoinGnSms from BrandName, so neither
            // changes here.
            ApplicationName = CyleRaAppConfig.GetConfigValue(ApplicationName, "applicationName");
            SpinnerAnimationName = "cylera_progress_loader";
        }
    }
}
