using CyleRa.Business;
using CyleRa.Droid.AccountCreation;
using Cylera.Mobile.Services.Authentication.Droid.Views.Login;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Droid.Login
{
    /// <summary>
    /// The shared sign-in form with the course app's account creation and password recovery.
    /// </summary>
    public class LoginViewFragment : LoginView
    {
        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        protected override void OnCreateAccountBtnClicked()
        {
            (Activity as LoginActivity)?.ShowOverLogin(new AccountCreationViewFragment());
        }

        protected override void OnForgotPasswordBtnClicked()
        {
            (Activity as LoginActivity)?.ShowOverLogin(new PasswordRecoveryFragment());
        }
    }
}
