using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewManagers;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Validation.Data.Validators;

namespace Cylera.Mobile.Services.Authentication.ViewModels
{
    /// <summary>
    /// Asks the server to e-mail a password reset link; the settings give the links the e-mail
    /// carries and the texts of the outcome dialogs.
    /// </summary>
    public class PasswordRecoveryViewModel : BaseViewModel
    {
        protected readonly IPasswordRecoveryViewManager viewManager;
        protected readonly PasswordRecoverySettings settings;

        public PasswordRecoveryViewModel(IPasswordRecoveryViewManager viewManager, IAuthenticationService authService, PasswordRecoverySettings settings) : base(authService)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public virtual void RecoverPassword(string email)
        {
            Task.Run(() => RecoverPasswordAsync(email));
        }

        /// <summary>
        /// An address that fails the e-mail check is not sent; the validation texts are shown.
        /// </summary>
        protected virtual async Task RecoverPasswordAsync(string emailAddress)
        {
            IsBusy(true);

            try
            {
                if (IsValid(new EmailValidator().ValidateValue(emailAddress, true, null)))
                {
                    var response = await authService.SendForgotPasswordRequestAsync(emailAddress, settings);
                    if (response.Success)
                    {
                        OnSuccess(settings.TitleSuccessText, settings.SuccessText);
                    }
                    else
                    {
                        OnError(settings.TitleErrorText, settings.GeneralErrorText, response.Error);
                    }
                }
                else
                {
                    OnError(settings.TitleValidationErrorText, settings.ValidationErrorText, null);
                }
            }
            catch (Exception ex)
            {
                OnError(settings.TitleErrorText, settings.GeneralErrorText, ex);
            }

            IsBusy(false);
        }

        protected virtual void IsBusy(bool busy)
        {
            viewManager.IsBusy(busy);
        }

        protected virtual void OnSuccess(string title, string message)
        {
            viewManager.RunOnMainThread(() => viewManager.OnSuccess(title, message));
        }

        protected virtual void OnError(string title, string message, Exception ex)
        {
            viewManager.RunOnMainThread(() => viewManager.OnError(title, message, ex));
        }
    }
}
