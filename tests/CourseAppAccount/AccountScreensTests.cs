using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using CyleRa.Business;
using CyleRa.Droid;
using Cylera.Mobile.Services.Authentication.Droid.Views.Account;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Host;
using Tests.SharedServices;
using Xunit;

namespace Tests.CourseAppAccount
{
    /// <summary>
    /// The log-in's create-account form in the running course app.
    /// </summary>
    [Collection("CompeteLocator")]
    public class AccountScreensTests
    {
        internal static MainActivity StartToTheMainScreen()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            // The intro once, so that the next start goes to the main screen.
            Akavache.BlobCache.Secure.InvalidateAll().Wait();
            AppHost.Start("course", AppHost.FindRoot(), data);
            ActivityThread.Stop();
            AppHost.Start("course", AppHost.FindRoot(), data);
            return Assert.IsType<MainActivity>(ActivityThread.CurrentActivity);
        }

        [Fact]
        public void CreateAccountOpensTheFormWhichNamesAnEmptyEmailAndGoesBackToTheLogIn()
        {
            var appValidation = (AccountValidationService)null;
            try
            {
                var main = StartToTheMainScreen();
                appValidation = Locator.Get<AccountValidationService>();
                Locator.RegisterInstance(new AccountValidationService(AuthenticationTests.CreateService(new NetworkStub()
                    .On("GET /rest/lookups/password-policy/regex", "[{\"PolicyDescription\":\"At least 8 characters\",\"PolicyRegularExpression\":\".{8,}\"}]")
                    .On("GET /rest/customers/user-info", "", System.Net.HttpStatusCode.NotFound))));
                LoginActivity.Show(main);
                ActivityThread.RunUntilIdle();

                AppHost.Execute("tap createAccountBtn");
                var login = Assert.IsType<LoginActivity>(ActivityThread.CurrentActivity);
                Assert.Contains(login.SupportFragmentManager.Fragments, f => f is AccountCreationView);
                AppHost.Execute("type usernameEd golfer1");
                AppHost.Execute("type passwordEd longer123");
                AppHost.Execute("tap continueButton");
                var screen = WaitFor(AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputEmailAddress));

                Assert.Contains(AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputEmailAddress), screen);
                AppHost.Execute("back");
                AppHost.Execute("back");
                Assert.DoesNotContain(login.SupportFragmentManager.Fragments, f => f is AccountCreationView);
                Assert.Same(login, ActivityThread.CurrentActivity);
            }
            finally
            {
                ActivityThread.Stop();
                if (appValidation != null)
                    Locator.RegisterInstance(appValidation);
            }
        }

        // A guest logs in from the side menu: the log-in closes on the main screen with the golfer signed in.
        [Fact]
        public void AGuestLogsInFromTheSideMenu()
        {
            var appAuth = (Cylera.Mobile.Services.AuthenticationService.IAuthenticationService)null;
            try
            {
                StartToTheMainScreen();
                appAuth = Locator.Get<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService>();
                var stub = new ApiStub()
                    .On("POST /rest/customers/ann@golf.test/authentication-token", "\"tok-1\"")
                    .On("GET /rest/customers/ann@golf.test", "{\"CustomerGuid\":\"c-1\",\"EMailAddress\":\"ann@golf.test\",\"FirstName\":\"Ann\",\"Address\":{}}");
                var auth = AuthenticationTests.CreateService(stub);
                Locator.RegisterInstance<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService>(auth);

                Assert.Contains("Button #menu_create_account_button_view \"Create Account\"", AppHost.Execute("tap home"));
                var login = AppHost.Execute("tap toggle_login_button");
                Assert.StartsWith("CyleRa.Droid.LoginActivity", login);
                Assert.Contains("Button #logInBtn \"Log In\"", login);
                AppHost.Execute("type email_address_ed ann@golf.test");
                AppHost.Execute("type password_ed secret");
                AppHost.Execute("tap logInBtn");

                Assert.StartsWith("CyleRa.Droid.MainActivity", WaitFor("CyleRa.Droid.MainActivity"));
                Assert.True(auth.IsAuthenticated().Result);
                Assert.Contains("secret", stub.Last("POST /rest/customers/ann@golf.test/authentication-token").Body);
            }
            finally
            {
                ActivityThread.Stop();
                if (appAuth != null)
                    Locator.RegisterInstance(appAuth);
            }
        }

        // The log-in's view made again from saved state, as after a rotation, gets its background image and overlay.
        [Fact]
        public void ARestoredLogInViewKeepsItsBackground()
        {
            try
            {
                LoginActivity.Show(StartToTheMainScreen());
                ActivityThread.RunUntilIdle();
                var login = Assert.IsType<LoginActivity>(ActivityThread.CurrentActivity);
                var fragment = Assert.Single(login.SupportFragmentManager.Fragments);

                var saved = new Android.OS.Bundle();
                var root = (Android.Views.ViewGroup)fragment.OnCreateView(login.LayoutInflater, null, saved);
                fragment.OnViewCreated(root, saved);
                Assert.IsType<Android.Widget.ImageView>(root.GetChildAt(0));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // The log-in's guest form (guest checkout): an invalid one stays open with its errors, a valid email and phone close the log-in.
        [Fact]
        public void TheGuestFormTakesAnEmailAndPhoneAndClosesTheLogIn()
        {
            try
            {
                var main = StartToTheMainScreen();
                var intent = new Android.Content.Intent(main, typeof(LoginActivity));
                intent.PutExtra(Cylera.Mobile.Services.Authentication.Droid.Views.Login.LoginView.GuestModeKey, true);
                main.StartActivityForResult(intent, 423);
                ActivityThread.RunUntilIdle();

                Assert.Contains("TextInputLayout #phone_number_il [1]", AppHost.Execute("tap continueAsGuest"));
                // An invalid form stays open and tells what is wrong.
                AppHost.Execute("type email_address_ed guest");
                Assert.Contains("TextInputLayout #email_address_il error \"Enter a valid email address.\"", AppHost.Execute("tap button1"));
                AppHost.Execute("type email_address_ed guest@golf.test");
                AppHost.Execute("type phone_number_ed 3035550142");
                AppHost.Execute("tap button1");
                Assert.Same(main, ActivityThread.CurrentActivity);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        /// <summary>Answers after a while, as a network does: the busy overlay the form commits first is on screen before the answer takes it away.</summary>
        sealed class NetworkStub : ApiStub
        {
            protected override async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
            {
                await System.Threading.Tasks.Task.Delay(300, cancellationToken);
                return await base.SendAsync(request, cancellationToken);
            }
        }

        /// <summary>The host loop runs until the screen shows the text (the app's services answer off the loop).</summary>
        internal static string WaitFor(string text)
        {
            var screen = ActivityThread.DumpScreen();
            for (var until = DateTime.UtcNow.AddSeconds(10); !screen.Contains(text) && DateTime.UtcNow < until; screen = ActivityThread.DumpScreen())
            {
                ActivityThread.RunUntilIdle();
            }
            return screen;
        }
    }
}
