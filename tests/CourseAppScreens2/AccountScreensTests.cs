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

namespace Tests.CourseAppScreens2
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
                Locator.RegisterInstance(new AccountValidationService(AuthenticationTests.CreateService(new ApiStub()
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
