/*
 * Replaces the base password-recovery flow so that the request goes through the course-app
 * authentication service. RecoverPasswordAsync marks the view model busy and checks the address
 * with EmailValidator. It sends the request only when the address passes, then reports success, a
 * validation error or a general error through the base class's OnSuccess and OnError, using texts
 * from settings. Exceptions are caught and shown as a general error, so the busy state is cleared
 * afterwards.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewManagers;
using CyleRa.Business.Authentication.Services;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Validation.Data.Validators;

namespace CyleRa.Business.Authentication.ViewModels
{
    public class PasswordRecoveryCourseAppViewModel : PasswordRecoveryViewModel
    {
        protected readonly IAuthenticationCourseAppService _authCourseAppService;

        public PasswordRecoveryCourseAppViewModel(IAuthenticationCourseAppService authCourseAppService, IPasswordRecoveryViewManager viewManager, IAuthenticationService authService, Cylera.Mobile.Services.Authentication.Models.PasswordRecoverySettings settings)
        : base(viewManager, authService, settings)
        {
            _authCourseAppService = authCourseAppService ?? throw new ArgumentNullException(nameof(authCourseAppService));
        }

        protected override async Task RecoverPasswordAsync(string emailAddress)
        {
            IsBusy(true);

            try
            {
                bool isEmailValid = IsValid(new EmailValidator().ValidateValue(emailAddress, true, null));
               
                if (isEmailValid)
                {
                    var response = await _authCourseAppService.SendForgotPasswordRequestAsync(emailAddress);
                    // A failed service call does not throw, so its error is taken from the
                    // response and passed to OnError.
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
                    // A validation failure has no exception, so null is passed as the error.
                    OnError(settings.TitleValidationErrorText, settings.ValidationErrorText, null);
                }
            }
            catch (Exception ex)
            {
                OnError(settings.TitleErrorText, settings.GeneralErrorText, ex);
            }

            IsBusy(false);
        }
    }
}
