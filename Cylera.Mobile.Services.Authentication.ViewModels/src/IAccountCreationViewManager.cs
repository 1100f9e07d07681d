using System;
using System.Collections.Generic;
using System.Net;
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.Common.Managers;

namespace Cylera.Mobile.Services.Authentication.ViewModels
{
    /// <summary>
    /// What the three-step sign-up screen does for <see cref="AccountCreationViewModel"/>.
    /// </summary>
    public interface IAccountCreationViewManager : IBaseViewManager
    {
        /// <summary>
        /// What the sign-up page shows: terms, and whether and how e-mail opt-in is offered.
        /// </summary>
        IAccountCreationConfigurationProvider ConfigurationProvider { get; }

        void OnAccountValidationFailed(IList<string> messages, IList<AccountDataInput> errors);

        void OnPersonalValidationFailed(IList<AccountDataInput> errors);

        void OnLocationValidationFailed(IList<AccountDataInput> errors);

        void OnUserCreationFail(string message, IList<AccountDataInput> errors);

        void OnUserCreationSuccess(string message);

        void ShowPersonalInfoForm();

        void ShowLocationInfoForm();

        void OnApiError(Exception error, HttpStatusCode statusCode);

        /// <summary>
        /// The account was made but signing in with it failed.
        /// </summary>
        void OnAuthenticationRequired();
    }
}
