/*
 * Collects the labels for the settings screen, including its personal-data section. Most are
 * literal English text. A few are copied from other constant holders so the wording and URLs stay
 * shared, and SettingsViewUtil reads them to fill rows.
 */
using CyleRa.Model;

namespace CyleRa.Business.ViewModels.MenuSettings
{
    public static class SettingsResource
    {
        public static string SettingsScreenTitle = "Settings";
        
        public static string SearchHistory = "Search History";
        
        public static string Privacy = "Privacy Settings";
        
        public static string PrivacySub = "Change privacy options";

        public static string ClearSearchHistorySubText = "Clear your search history";

        public static string RichMedia = "Rich Media";
        
        public static string ToggleRichMediaSubText = "Toggle rich media search results";

        public static string SearchHistoryCleared = "Search history cleared";

        public static string NotificationDisabledTitleText = "Notifications are off";

        public static string NotificationDisabledSubText = "Turn on notifications in your device settings to choose what you receive";

        public static string UnexpectedError = "An unexpected error has occurred";

        // Personal Data
        public static string UserAccountSettings = "Your data";

        /// <summary>
        /// Contains the brand name, which SettingsViewUtil passes through
        /// ModuleResources.ToLocalBrand before display.
        /// </summary>
        public static string RequestDataCopy = "Request copy of your CyleRa data";
        public static string RequestDataDeletion = "Request deletion of account and data";
        public static string OtherDataRequests = "Other Individual Rights requests";
        /// <summary>
        /// These three values are copied when this class initializes, so a later reassignment of
        /// the source fields is not seen here.
        /// </summary>
        public static string DoNotSellPersonalData = AboutPageConstant.SellingPersonalData;
        public static string DoNotSellPersonalDataUrl = AboutPageConstant.SellingPersonalDataUrl;
        public static string AccountUrl = CyleRaAccountResourcesConstant.AccountDataUrl;

        /// <summary>
        /// Reuses the menu's OK label so the two screens use the same word.
        /// </summary>
        public static string OkAction = MenuResource.OkAction;
    }
}
