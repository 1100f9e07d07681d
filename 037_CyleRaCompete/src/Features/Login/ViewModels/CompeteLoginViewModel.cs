/*
 * Runs sign-in and password recovery for the login screen. The public SignIn and RecoverPassword
 * methods start background tasks. Each task ignores calls that come within a short cooldown, trims
 * its input, calls the authentication service and reports failures through HandleError. The
 * sign-in outcome arrives through the service's success and error events, which only reach this
 * object after Initialize subscribes to them. On success, the object either passes true to
 * OnAuthenticationResult or navigates home or back, and then disposes itself. Dispose removes the
 * handlers and clears the services.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Errors;
using CyleRa.Compete.Features.Login.ViewManagers;
using CyleRa.Compete.Features.Login.Resources;
using CyleRa.Compete.Services.Common;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Validation.Data;
using CyleRa.Mobile.Validation.Data.Validators;

namespace CyleRa.Compete.Features.Login.ViewModels
{
    public class CompeteLoginViewModel : BaseViewModel
    {
        #region Properties

        protected ICompeteLoginViewManager ViewManager => BaseViewManager as ICompeteLoginViewManager;
        protected IAuthenticationService authService;
        protected INavigationService navigationService;
        protected PasswordRecoverySettings settings;
        /// <summary>
        /// When this is set, a successful sign-in passes true to it instead of navigating.
        /// </summary>
        public Action<bool> OnAuthenticationResult { get; set; }
        /// <summary>
        /// Stays null until the first attempt. The throttle then treats the previous attempt as
        /// lying in the distant past.
        /// </summary>
        protected DateTime? lastLoginAttempt = null;
        protected DateTime? lastForgotPassword = null;
        /// <summary>
        /// Both cooldowns are compared against TotalMilliseconds, so they mean 600 ms.
        /// </summary>
        protected const int loginCooldown = 600;
        protected const int forgotCooldown = 600;

        #endregion Properties

        #region Constructors

        public CompeteLoginViewModel(
            ICompeteLoginViewManager viewManager,
            IAuthenticationService authService,
            INavigationService navigationService,
            PasswordRecoverySettings settings
        ) : base(viewManager)
        {
            // All three dependencies are required, and a null one throws at construction.
            this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
            this.navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            this.settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public virtual void Initialize()
        {
            // Removing the handlers first means a second call to Initialize does not attach them
            // twice.
            UnsubscribeAuthenticationService();
            SubscribeAuthenticationService();
        }

        public override void Dispose()
        {
            base.Dispose();
            UnsubscribeAuthenticationService();
            // After this, ViewManager and both services are null. A later sign-in attempt then
            // throws inside its try block and is reported as an error.
            BaseViewManager = null;
            authService = null;
            navigationService = null;
        }

        #endregion Constructors

        #region Event Handlers

        protected virtual void SubscribeAuthenticationService()
        {
            // This null check matters because Dispose clears authService. Calling either
            // subscription method after Dispose then does nothing.
            if (authService != null)
            {
                authService.AuthenticationSuccess += OnAuthenticationSuccess;
                authService.AuthenticationError += OnAuthenticationError;
            }
        }

        protected virtual void UnsubscribeAuthenticationService()
        {
            if (authService != null)
            {
                authService.AuthenticationSuccess -= OnAuthenticationSuccess;
                authService.AuthenticationError -= OnAuthenticationError;
            }
        }

        #endregion Event Handlers

        #region Action Methods

        public virtual void RecoverPassword(string emailAddress)
        {
            System.Threading.Tasks.Task.Run(() => RecoverPasswordAsync(emailAddress));
        }

        protected virtual async Task RecoverPasswordAsync(string emailAddress)
        {
            // With no earlier request, the subtraction is from one tick past DateTime.MinValue, so
            // the call goes ahead. A second call 300 ms after the first gives 300 < 600 and is
            // silently dropped.
            var timeElapsed = (DateTime.Now - (lastForgotPassword ?? new DateTime(1)));
            if (timeElapsed.TotalMilliseconds < forgotCooldown) return;

            IsBusy(true);
            // The timestamp is set before the request runs, so the cooldown counts from the start
            // of the attempt, not its end.
            lastForgotPassword = DateTime.Now;
            try
            {
                // A null address throws here and is reported through the catch as the general
                // error.
                emailAddress = emailAddress.Trim();
                var isValid = IsValid(new EmailValidator().ValidateValue(emailAddress, true));
                if (isValid)
                {
                    var response = await authService.SendForgotPasswordRequestAsync(emailAddress, settings);
                    if (response.Success)
                    {
                        // The alert's only button runs ViewManager.NavigateBack, so the screen
                        // closes only after the user dismisses the success message.
                        ShowMessage(settings.TitleSuccessText, settings.SuccessText, ViewManager.NavigateBack);
                    }
                    else
                    {
                        HandleError(new GeneralException(settings.TitleErrorText, settings.GeneralErrorText));
                    }
                }
                else
                {
                    // An invalid address never reaches the service. It shows the validation title
                    // and text from settings instead.
                    HandleError(new GeneralException(settings.TitleValidationErrorText, settings.ValidationErrorText));
                }
            }
            catch (Exception)
            {
                HandleError(new GeneralException(settings.TitleErrorText, settings.GeneralErrorText));
            }

            // Every path after the throttle reaches this line, because every exception is caught
            // above.
            IsBusy(false);
        }

        protected virtual void ShowMessage(string title, string message, Action action)
        {
            var builder = new Alert.Builder();
            // The alert has a single button labelled ForgotPasswordSuccess. A null action just
            // closes the alert.
            builder.SetTitle(title).SetMessage(message).AddAction(
                CompeteLoginResources.ForgotPasswordSuccess,
                AlertActionStyle.Default,
                (e) => { action?.Invoke(); }
            );
            var alert = builder.Build();
            PresentAlert(alert);
        }

        public virtual void SignIn(string user, string password)
        {
            Task.Run(() => SignInAsync(user, password));
        }

        protected virtual async Task SignInAsync(string user, string password)
        {
            // This uses the same throttle as RecoverPasswordAsync but with its own timestamp, so a
            // reset request does not block a sign-in.
            var timeElapsed = (DateTime.Now - (lastLoginAttempt ?? new DateTime(1)));
            if (timeElapsed.TotalMilliseconds < loginCooldown) return;

            IsBusy(true);
            lastLoginAttempt = DateTime.Now;
            try
            {
                // A null user name throws here and is reported like a failed sign-in.
                user = user.Trim();
                // FinalAuthenticationAsync is passed to the service as a callback. The success or
                // failure itself comes back through the subscribed events.
                await authService.AuthenticateUserAsync(user, password, FinalAuthenticationAsync);
            }
            catch (Exception ex)
            {
                HandleError(new GeneralException(CompeteLoginResources.AuthErrorTitle, ex));
            }

            // This is to make sure that the busy state is finished when authentication fails
            IsBusy(false);
        }

        public virtual void NavigateToForgotPassword()
        {
            // Passed through RunOnUiThread because callers may be on a background thread.
            RunOnUiThread(ViewManager.NavigateToForgotPassword);
        }

        /// <summary>
        /// Empty by default. It is a virtual hook that subclasses can fill in to run extra steps
        /// from the authentication callback.
        /// </summary>
        protected virtual async Task FinalAuthenticationAsync()
        {
        }

        #endregion Action Methods

        #region Notification Handlers

        protected virtual void OnAuthenticationSuccess(object sender, AuthenticationSuccessEventArgs a)
        {
            // The busy state is cleared before navigating, so it is not left on for the next
            // screen.
            IsBusy(false);
            if (OnAuthenticationResult == null)
            {
                // With no callback set, the view manager's NavigateBackToHome flag decides between
                // going home and going back one screen.
                if (ViewManager.NavigateBackToHome)
                {
                    navigationService.NavigateToHome();
                }
                else
                {
                    ViewManager.NavigateBack();
                }
            }
            else
            {
                OnAuthenticationResult.Invoke(true);
            }

            // Dispose also removes the event handlers, so any later authentication events from the
            // shared service are not handled here.
            Dispose();
        }

        #endregion Notification Handlers

        #region Action Methods

        protected virtual void NavigateBack()
        {
            RunOnUiThread(() => { ViewManager.NavigateBack(); });
        }

        public virtual void NavigateToAccountCreation()
        {
            // Unsubscribing before leaving means auth events raised during account creation do not
            // trigger this screen's navigation. Initialize must run again to listen once more.
            UnsubscribeAuthenticationService();
            RunOnUiThread(ViewManager.NavigateToAccountCreation);
        }

        #endregion Action Methods

        #region Notification Handlers

        protected virtual void OnAuthenticationError(object sender, AuthenticationErrorEventArgs a)
        {
            // The service's exception is attached, but the user only sees the generic
            // invalid-login text.
            HandleError(new GeneralException(CompeteLoginResources.AuthErrorTitle, CompeteLoginResources.InvalidLoginText, a.Exception));
            IsBusy(false);
        }

        #endregion Notification Handlers

        #region Validation

        protected virtual bool IsValid(ValidationReason reason)
        {
            // Only ValidationReason.None counts as valid. Any other reason rejects the input.
            return reason == ValidationReason.None;
        }

        #endregion Validation
    }
}
