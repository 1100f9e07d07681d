/*
 * Customer profile callbacks, layered by inheritance. The base adds error and not-authenticated
 * callbacks to main-thread and busy handling. The view manager adds receipt of a loaded profile.
 * The edit manager adds update outcomes and a handicap check that the view answers.
 */
using CyleRa.Social.ViewModels.Base;
using Cylera.Mobile.Services.Authentication.Models;
using System;
using System.Collections.Generic;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public interface IBaseUserProfileViewManager : IBaseSocialViewManager
    {
        void OnError(object sender, Exception error);

        void OnNotAuthenticated();
    }

    public interface ICustomerProfileViewManager : IBaseUserProfileViewManager, IBaseSocialViewManager
    {
        void OnCustomerProfileReceived(UserProfile userProfile);
    }

    public interface ICustomerProfileEditViewManager : ICustomerProfileViewManager, IBaseUserProfileViewManager, IBaseSocialViewManager
    {
        void OnCustomerProfileUpdateSuccess();

        void OnCustomerProfileUpdateFailed(string message, IList<UserProfileField> errors);

        /// <summary>
        /// Validation failure carries lists of messages and offending fields, unlike update
        /// failure's single message.
        /// </summary>
        void OnCustomerProfileValidationFailed(IList<string> messages, IList<UserProfileField> errors);

        bool ValidHandicap();
    }
}
