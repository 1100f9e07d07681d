/*
 * Social profile callbacks that mirror the customer profile ones. The view manager receives a
 * loaded social profile. The edit manager adds update success, a failure with one message, and a
 * validation failure with a list of messages; both failures also carry field lists.
 */
using CyleRa.Social.ViewModels.Base;
using Cylera.Social.Model;
using System.Collections.Generic;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public interface ISocialProfileViewManager : IBaseUserProfileViewManager, IBaseSocialViewManager
    {
        void OnSocialProfileReceived(SocialProfile socialProfile);
    }

    public interface ISocialProfileEditViewManager : ISocialProfileViewManager, IBaseUserProfileViewManager, IBaseSocialViewManager
    {
        void OnSocialProfileUpdateSuccess();

        void OnSocialProfileUpdateFailed(string message, IList<UserProfileField> errors);

        void OnSocialProfileValidationFailed(IList<string> messages, IList<UserProfileField> errors);
    }
}
