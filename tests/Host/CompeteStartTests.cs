using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Features;
using CyleRa.Compete.Services.IntroScreen;
using Cylera.Mobile.Services.AuthenticationService;
using Host;
using Tests.CompeteCore;
using Xunit;
using static Tests.CompeteNav.AccountCreationTests;

namespace Tests.Host
{
    /// <summary>
    /// The Compete app started as the device starts it: the manifest's Application class registers
    /// the Android services and runs the loader; screens open on the host's loop.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CompeteStartTests
    {
        private static string NewDataFolder() => Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));

        // The golfer asks for a new password there, then signs in; the account routes answered by the test's handler.
        [Fact]
        public void TheFirstStartRunsTheIntroTourOnToTheSignInScreen()
        {
            var reporting = CyleRa.Compete.Util.ReportingUtil.DeviceReportingUtil;
            CyleRa.Compete.Util.ReportingUtil.DeviceReportingUtil = new TestReporting(CompeteHost.Api);
            CompeteHost.AnswerSignIn();
            CompeteHost.Api.Replies["/rest/customers/" + CompeteHost.Email + "/forgot-password-emails"] = "";
            try
            {
                // A first start: no one signed in on this device yet.
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                var screen = AppHost.Start("compete", AppHost.FindRoot(), NewDataFolder());
                Assert.StartsWith("CyleRa.Compete.Droid.Features.IntroScreen.IntroActivity", screen);

                AppHost.Execute("tap continueBtn");
                for (var page = 0; page < 4; page++)
                    screen = AppHost.Execute("tap NextButton");
                Assert.Contains("TextView #TitleTextView \"Start Competing!\"", screen);

                screen = AppHost.Execute("tap LoginBtn");
                Assert.StartsWith("CyleRa.Compete.Droid.Account.LoginActivity", screen);
                Assert.Contains("Button #loginButton \"Log In\"", screen);

                AppHost.Execute("tap forgotPasswordButton");
                AppHost.Execute("type passwordRecoveryEmailEditText " + CompeteHost.Email);
                screen = Await("tap passwordRecoverySendButton", "dialog");
                Assert.Contains(Locator.Get<Cylera.Mobile.Services.Authentication.Models.PasswordRecoverySettings>().SuccessText, screen);
                screen = AppHost.Execute("tap messageButton");
                Assert.Contains("Button #loginButton", screen);

                AppHost.Execute("type loginEmailEditText " + CompeteHost.Email);
                AppHost.Execute("type loginPasswordEditText secret");
                screen = Await("tap loginButton", "MainActivity");
                Assert.StartsWith("CyleRa.Compete.Droid.MainActivity", screen);
                Assert.True(Locator.Get<IAuthenticationService>().IsAuthenticated().Result);
                Assert.Contains("secret", CompeteHost.Api.Sent.Last(x => x.Request.RequestUri.AbsolutePath.EndsWith("/authentication-token")).Body);
            }
            finally
            {
                Tests.CompeteNav.CompeteNavHost.Stop();
                CyleRa.Compete.Util.ReportingUtil.DeviceReportingUtil = reporting;
            }
        }

        // The recovery page that Android recreates through its parameterless constructor still sends the link;
        // a reset request the server fails (null: answered 404) shows the general error text instead.
        [Theory]
        [InlineData("", true)]
        [InlineData(null, false)]
        public void ARecreatedPasswordRecoveryPageSendsTheResetLink(string reply, bool sent)
        {
            var data = NewDataFolder();
            var reporting = CyleRa.Compete.Util.ReportingUtil.DeviceReportingUtil;
            CyleRa.Compete.Util.ReportingUtil.DeviceReportingUtil = new TestReporting(CompeteHost.Api);
            CompeteHost.Api.Replies["/rest/customers/" + CompeteHost.Email + "/forgot-password-emails"] = reply;
            try
            {
                AppHost.CreateApplication("compete", AppHost.FindRoot(), data);
                Locator.Get<IAppIntroScreenService>().SetFirstInstall();
                ActivityThread.Stop();
                AppHost.Start("compete", AppHost.FindRoot(), data);
                LoginActivity.Show(ActivityThread.CurrentActivity, false);
                ActivityThread.RunUntilIdle();
                var login = (LoginActivity)ActivityThread.CurrentActivity;
                login.SupportFragmentManager.BeginTransaction().Replace(Android.Resource.Id.Content,
                    AndroidX.Fragment.App.Fragment.Instantiate(login, typeof(PasswordRecoveryFragment).FullName, null)).CommitNow();

                AppHost.Execute("type passwordRecoveryEmailEditText " + CompeteHost.Email);
                var screen = Await("tap passwordRecoverySendButton", "dialog");
                var settings = Locator.Get<Cylera.Mobile.Services.Authentication.Models.PasswordRecoverySettings>();
                Assert.Contains(sent ? settings.SuccessText : settings.GeneralErrorText, screen);
            }
            finally
            {
                Tests.CompeteNav.CompeteNavHost.Stop();
                CyleRa.Compete.Util.ReportingUtil.DeviceReportingUtil = reporting;
            }
        }

        [Fact]
        public void AGuestLeavesTheIntroForTheMainScreenWhichLaterStartsOpen()
        {
            var data = NewDataFolder();
            try
            {
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("compete", AppHost.FindRoot(), data);
                AppHost.Execute("tap continueBtn");
                for (var page = 0; page < 4; page++)
                    AppHost.Execute("tap NextButton");
                var screen = AppHost.Execute("tap ExploreBtn");
                Assert.StartsWith("CyleRa.Compete.Droid.MainActivity", screen);
                Assert.Contains("RadioButton #bottomNavigationItem \"Play\" checked", screen);
                ActivityThread.Stop();

                screen = AppHost.Start("compete", AppHost.FindRoot(), data);
                Assert.StartsWith("CyleRa.Compete.Droid.MainActivity", screen);
                Assert.Contains("RadioButton #bottomNavigationItem \"Competitions\" checked", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void ALinkOpenedFromTheSplashShowsItsScreen()
        {
            var data = NewDataFolder();
            try
            {
                AppHost.CreateApplication("compete", AppHost.FindRoot(), data);
                Locator.Get<IAppIntroScreenService>().SetFirstInstall();
                ActivityThread.Stop();

                var screen = AppHost.Start("compete", AppHost.FindRoot(), data, "https://compete.example/invites");
                Assert.StartsWith("CyleRa.Compete.Droid.MainActivity", screen);
                Assert.Contains("RecyclerView #recycler_view", screen);
                Assert.Contains("TextView #title \"Round invitations\"", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
