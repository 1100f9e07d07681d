using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Business.Util;
using CyleRa.Social.ViewModels.PrivacySettings;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;
using Xunit;

namespace Tests.CourseAppCore
{
    public class PrivacySettingsTests
    {
        class Screen : IPrivacySettingsViewManager
        {
            public void InvokeActionOnMainThread(Action action) => action();
            public void IsBusy(object sender, bool isBusy) { }
            public void OnSettingsFetched(IList<PrivacySetting> settingsList) { }
            public Exception Error { get; private set; }
            public void OnError(Exception ex) => Error = ex;
            public void OnSettingsFailed() { }
            public void OnSettingsUpdated(int settingId, int dataValue, string settingString, string valueDescription) { }
            public void OnSettingRowSelected(PrivacySetting settingsAtIndex) { }
            public void OnPrivacyPolicyTapped() { }
        }

        class Services : IPrivacySettingServiceProvider
        {
            public ISocialPrivacySettingsApiProvider SocialPrivacySettingsApiProvider => null;
            public IAuthenticationService AuthenticationService => null;
            public ISocialUserProfileApiProvider SocialProfileProvider => null;
        }

        class Settings : PrivacySettingsViewModel
        {
            public Settings() : base(new Screen(), new Services()) { }
            public Screen Screen => (Screen)viewManager;
            public void Filter(IList<PrivacySetting> settings) => FilterPrivacySettingsList(settings);
            public System.Threading.Tasks.Task Update(int settingId, int value) => UpdatePrivacySettings(settingId, value);
        }

        static PrivacySetting Setting(PrivacySettingsEnum id) => new PrivacySetting
        {
            SettingId = (int)id,
            SettingOptions = new List<PrivacySettingOption>
            {
                new PrivacySettingOption { SettingDataValueId = (int)PrivacySettingsOptionsEnum.Friends },
                new PrivacySettingOption { SettingDataValueId = (int)PrivacySettingsOptionsEnum.Everyone }
            }
        };

        [Fact]
        public void CourseAppKeepsItsSettingsAndFriendRequestsLoseTheFriendsOption()
        {
            var viewModel = new Settings();
            viewModel.SetExcludedPrivacySettings();
            var settings = new List<PrivacySetting>
            {
                Setting(PrivacySettingsEnum.ProfileVisibility),
                Setting(PrivacySettingsEnum.ScorecardVisibility),
                Setting(PrivacySettingsEnum.AllowFriendRequests)
            };

            viewModel.Filter(settings);

            Assert.Equal(new[] { 8, 6 }, settings.Select(s => s.SettingId));
            Assert.Equal(2, settings[0].SettingOptions.Count);
            Assert.Equal(new[] { (int)PrivacySettingsOptionsEnum.Everyone }, settings[1].SettingOptions.Select(o => o.SettingDataValueId));
        }

        [Fact]
        public async System.Threading.Tasks.Task AnUpdateThatFailsIsReportedToTheScreen()
        {
            // Chosen before the social profile loaded: the update cannot be sent.
            var viewModel = new Settings();

            await viewModel.Update((int)PrivacySettingsEnum.ProfileVisibility, (int)PrivacySettingsOptionsEnum.Everyone);

            Assert.NotNull(viewModel.Screen.Error);
        }
    }
}
