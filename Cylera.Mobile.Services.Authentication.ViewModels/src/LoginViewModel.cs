using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewManagers;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Validation.Data.Validators;

namespace Cylera.Mobile.Services.Authentication.ViewModels
{
    /// <summary>
    /// Signs the user in with e-mail and password. The outcome arrives through the service's
    /// events, which this view model hands to the login screen until it is disposed.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        protected ILoginViewManager viewManager;

        /// <summary>
        /// Extra work the app runs after sign-in, before success is reported.
        /// </summary>
        public Func<Task> FinalAuthenticationTask { get; set; }

        public LoginViewModel(ILoginViewManager viewManager, IAuthenticationService authenticationService) : base(authenticationService)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            authService.AuthenticationSuccess += OnAuthenticationSuccess;
            authService.AuthenticationError += OnAuthenticationError;
        }

        /// <summary>
        /// Starts the sign-in in the background; the screen is busy until the service reports.
        /// </summary>
        public virtual void SignIn(string email, string password)
        {
            Task.Run(() => SignInAsync(email?.Trim(), password));
        }

        protected virtual async Task SignInAsync(string email, string password)
        {
            viewManager?.IsBusy(true);
            try
            {
                await authService.AuthenticateUserAsync(email, password, FinalAuthenticationTask);
            }
            catch (Exception ex)
            {
                viewManager?.OnError(ex);
            }
            viewManager?.IsBusy(false);
        }

        public virtual bool ValidateEmail(string email)
        {
            return IsValid(new EmailValidator().ValidateValue(email));
        }

        public virtual bool ValidatePhonenumber(string phoneNumber)
        {
            return IsValid(new PhoneNumberValidator().ValidateValue(phoneNumber));
        }

        protected virtual void OnAuthenticationSuccess(object sender, AuthenticationSuccessEventArgs e)
        {
            viewManager?.OnAuthenticationSuccess();
        }

        protected virtual void OnAuthenticationError(object sender, AuthenticationErrorEventArgs e)
        {
            viewManager?.OnAuthenticationError(e.ErrorMessage);
        }

        public override void Dispose()
        {
            base.Dispose();
            authService.AuthenticationSuccess -= OnAuthenticationSuccess;
            authService.AuthenticationError -= OnAuthenticationError;
            viewManager = null;
        }
    }
}
