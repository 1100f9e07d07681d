/*
 * Sets the Compete app's display order of privacy settings by overriding the base view model's
 * list-rearranging hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.PrivacySettings;

namespace CyleRa.Compete.Features.Social.ViewModels
{
    public class CompetePrivacySettingsViewModel : PrivacySettingsViewModel

    {
        public CompetePrivacySettingsViewModel(IPrivacySettingsViewManager viewManager, IPrivacySettingServiceProvider privacySettingsServiceProvider) : base(viewManager, privacySettingsServiceProvider)
        {
        }

        protected override IList<PrivacySetting> ReArrangeSettingsList(IList<PrivacySetting> settingsList)
        {
            var displaySeq = new int[] { 7, 6, 3, 8, 2, 13, 5 };
            // Sorts by each setting's index in displaySeq. IDs not in it get -1 and come first,
            // and ties keep their input order. For example, IDs 9, 2, 7 become 9, 7, 2.
            var newList = settingsList.OrderBy(x => Array.IndexOf(displaySeq, x.SettingId)).ToList();
            return newList;
        }

    }
}
