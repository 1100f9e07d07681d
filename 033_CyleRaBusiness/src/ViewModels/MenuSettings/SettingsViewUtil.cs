/*
 * Fills settings rows with their text and arrow state. Each three-text setter writes a main text,
 * a sub text, an empty end text and the arrow visibility, and the switch setter writes two texts
 * and the switch state. Because the end text is always assigned, any earlier value on the view is
 * overwritten.
 */
using Cylera.Mobile.Services.Common.Resources;

namespace CyleRa.Business.ViewModels.MenuSettings
{
    public static class SettingsViewUtil
    {
        public static void SetClearHistoryUi(ISettingsThreeTextView view)
        {
            view.MainText = SettingsResource.SearchHistory;
            view.SubText = SettingsResource.ClearSearchHistorySubText;
            view.EndText = "";
            // Only the clear-history row hides its arrow; every other three-text row here shows
            // it.
            view.SetHiddenArrow(true);
        }

        public static void SetPrivacyUi(ISettingsThreeTextView view)
        {
            view.MainText = SettingsResource.Privacy;
            view.SubText = SettingsResource.PrivacySub;
            view.EndText = "";
            view.SetHiddenArrow(false);
        }
            
        public static void SetYourDataSettingsUI(ISettingsThreeTextView view)
        {
            view.MainText = SettingsResource.UserAccountSettings;
            view.SubText = string.Empty;
            view.EndText = "";
            view.SetHiddenArrow(false);
        }

        public static void SetRequestDataCopySettingsUI(ISettingsThreeTextView view)
        {
            // Only this label goes through ToLocalBrand; the other rows show their resource text
            // as stored.
            view.MainText = ModuleResources.ToLocalBrand(SettingsResource.RequestDataCopy);
            view.SubText = string.Empty;
            view.EndText = "";
            view.SetHiddenArrow(false);
        }

        public static void SetRequestDataDeletionSettingsUI(ISettingsThreeTextView view)
        {
            view.MainText = SettingsResource.RequestDataDeletion;
            view.SubText = string.Empty;
            view.EndText = "";
            view.SetHiddenArrow(false);
        }

        public static void SetOtherDataRequestsSettingsUI(ISettingsThreeTextView view)
        {
            view.MainText = SettingsResource.OtherDataRequests;
            view.SubText = string.Empty;
            view.EndText = "";
            view.SetHiddenArrow(false);
        }

        public static void SetSellingYourDataSettingsUI(ISettingsThreeTextView view)
        {
            // Shares its text with AboutPageConstant.SellingPersonalData through SettingsResource.
            view.MainText = SettingsResource.DoNotSellPersonalData;
            view.SubText = string.Empty;
            view.EndText = "";
            view.SetHiddenArrow(false);
        }

        /// <summary>
        /// Applies isOn exactly as given; this method holds no state of its own.
        /// </summary>
        public static void SetRichMediaUi(ISettingsTwoTextSwitchView view, bool isOn)
        {
            view.MainText = SettingsResource.RichMedia;
            view.SubText = SettingsResource.ToggleRichMediaSubText;
            view.IsSwitchOn = isOn;
        }
    }
}
