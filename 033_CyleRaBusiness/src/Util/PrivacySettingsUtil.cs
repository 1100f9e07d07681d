/*
 * Sets up a privacy-settings view model with the seven settings to include and a predicate that is
 * applied to each setting.
 */
using System.Collections.Generic;
using System.Linq;
using CyleRa.Social.ViewModels.PrivacySettings;
using Cylera.Social.Model;

namespace CyleRa.Business.Util
{
    public static class PrivacySettingsUtil
    {
        public static void SetExcludedPrivacySettings(this PrivacySettingsViewModel viewModel)
        {
            viewModel.IncludeSettingList = new List<PrivacySettingsEnum>
            {
                PrivacySettingsEnum.ShowProfile,
                PrivacySettingsEnum.ShowActivity,
                PrivacySettingsEnum.ShowBadges,
                PrivacySettingsEnum.AllowFriendRequest,
                PrivacySettingsEnum.ShowEmail,
                PrivacySettingsEnum.ShowFriends,
                PrivacySettingsEnum.AllowAds
            };
            // The predicate returns false for every input, so it excludes nothing. For
            // AllowFriendRequest it also removes the Friends option from that setting's own
            // options list.
            viewModel.ExcludeSettingPredicate = setting =>
            {
                if (setting.SettingId == (int) PrivacySettingsEnum.AllowFriendRequest)
                {
                    // SingleOrDefault throws if more than one option has the Friends value.
                    var option = setting.SettingOptions.SingleOrDefault(x => x.SettingDataValueId == (int)PrivacySettingsOptionsEnum.Friends);
                    if (option != null)
                    {
                        setting.SettingOptions.Remove(option);
                    }
                }

                return false;
            };
        }
    }
}
