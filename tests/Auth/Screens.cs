using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewManagers;

namespace Tests.Auth
{
    /// <summary>
    /// The tests' own screens: each records what its view model tells it, in order.
    /// </summary>
    public class Screen
    {
        readonly BlockingCollection<string> calls = new BlockingCollection<string>();

        public IList<AccountDataInput> Errors { get; protected set; }
        public IList<string> Messages { get; protected set; }

        protected void Call(string name) => calls.Add(name);

        /// <summary>
        /// The next call other than a busy change; fails after five seconds without one.
        /// </summary>
        public string Next()
        {
            while (calls.TryTake(out var call, 5000))
            {
                if (call != "IsBusy") return call;
            }
            throw new TimeoutException("the view model did not report");
        }

        public void IsBusy(bool busy) => Call("IsBusy");
        public void OnError(Exception ex) => Call("OnError " + ex.Message);
        public void OnInitialized() => Call("OnInitialized");
    }

    public class LoginScreen : Screen, ILoginViewManager
    {
        public void OnAuthenticationError(string message) => Call("OnAuthenticationError");
        public void OnAuthenticationSuccess() => Call("OnAuthenticationSuccess");
    }

    public class RecoveryScreen : Screen, IPasswordRecoveryViewManager
    {
        public void RunOnMainThread(Action action) => action();
        public void OnError(string title, string errorMessage, Exception ex) => Call("OnError " + errorMessage);
        public void OnSuccess(string title, string message) => Call("OnSuccess " + message);
    }

    public class SignUpScreen : Screen, IAccountCreationViewManager, IAccountCreationConfigurationProvider
    {
        public IAccountCreationConfigurationProvider ConfigurationProvider => this;
        public string TermsAndPrivacyHtml => "<a href='https://app.test/terms'>Terms</a>";
        public string EmailOptInLabelHtml => "Send me offers";
        public string EmailOptInPopUpText => null;
        public bool EmailOptInEnabled => true;

        public void OnAccountValidationFailed(IList<string> messages, IList<AccountDataInput> errors) { Messages = messages; Errors = errors; Call("OnAccountValidationFailed"); }
        public void OnPersonalValidationFailed(IList<AccountDataInput> errors) { Errors = errors; Call("OnPersonalValidationFailed"); }
        public void OnLocationValidationFailed(IList<AccountDataInput> errors) { Errors = errors; Call("OnLocationValidationFailed"); }
        public void OnUserCreationFail(string message, IList<AccountDataInput> errors) { Errors = errors; Call("OnUserCreationFail " + message); }
        public void OnUserCreationSuccess(string message) => Call("OnUserCreationSuccess");
        public void ShowPersonalInfoForm() => Call("ShowPersonalInfoForm");
        public void ShowLocationInfoForm() => Call("ShowLocationInfoForm");
        public void OnApiError(Exception error, HttpStatusCode statusCode) => Call("OnApiError " + (int)statusCode);
        public void OnAuthenticationRequired() => Call("OnAuthenticationRequired");
    }

    public class AccountScreen : Screen, IAccountEditViewManager
    {
        public void OnNotAuthenticated() => Call("OnNotAuthenticated");
        public void OnUserProfileReceived(UserProfile userProfile) => Call("OnUserProfileReceived " + userProfile.FirstName);
        public void OnUserProfileUpdateSuccess() => Call("OnUserProfileUpdateSuccess");
        public void OnUserProfileUpdateFailed(string message, IList<AccountDataInput> errors) { Errors = errors; Call("OnUserProfileUpdateFailed"); }
        public void OnUserProfileValidationFailed(IList<string> messages, IList<AccountDataInput> errors) { Messages = messages; Errors = errors; Call("OnUserProfileValidationFailed"); }
    }
}
