/*
 * Contracts for the privacy settings flow. One interface supplies the privacy-settings API,
 * authentication and user-profile providers that a view model needs. The other receives the
 * results on the view side. Because it extends the base view manager, it can also run work on the
 * main thread and report busy state.
 */
using System;
using System.Collections.Generic;

using CyleRa.Social.ViewModels.Base;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;

namespace CyleRa.Social.ViewModels.PrivacySettings
{
    public interface IPrivacySettingServiceProvider
    {
        ISocialPrivacySettingsApiProvider SocialPrivacySettingsApiProvider { get; }

        IAuthenticationService AuthenticationService { get; }

        ISocialUserProfileApiProvider SocialProfileProvider { get; }
    }

    public interface IPrivacySettingsViewManager : IBaseSocialViewManager
    {
        void OnSettingsFetched(IList<PrivacySetting> settingsList);

        void OnError(Exception ex);

        void OnSettingsFailed();

        void OnSettingsUpdated(int settingId, int dataValue, string settingString, string valueDescription);

        void OnSettingRowSelected(PrivacySetting settingsAtIndex);

        void OnPrivacyPolicyTapped();
    }
}
