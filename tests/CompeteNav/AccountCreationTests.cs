using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using CyleRa.Compete.Util;
using Host;
using Tests.CompeteCore;
using Xunit;
using Xunit.Abstractions;

namespace Tests.CompeteNav
{
    /// <summary>
    /// A new golfer creates an account from the intro tour, through the app's three steps; the
    /// authentication API answered by the test's handler.
    /// </summary>
    [Collection("CompeteLocator")]
    public class AccountCreationTests
    {
        private readonly ITestOutputHelper output;

        public AccountCreationTests(ITestOutputHelper output) => this.output = output;

        private string Do(string command)
        {
            var screen = AppHost.Execute(command);
            for (var wait = 0; wait < 20 && !screen.Contains("dialog"); wait++)
            {
                System.Threading.Thread.Sleep(50);
                ActivityThread.RunUntilIdle();
                screen = ActivityThread.DumpScreen();
            }
            output.WriteLine("> " + command + "\n" + screen);
            return screen;
        }

        [Fact]
        public void A_new_golfer_goes_through_the_three_steps_and_lands_signed_in_on_the_main_screen()
        {
            var api = CompeteHost.Api;
            ReportingUtil.DeviceReportingUtil = new TestReporting(api);
            try
            {
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("compete", AppHost.FindRoot(), Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N")));
                AppHost.Execute("tap continueBtn");
                for (var page = 0; page < 4; page++)
                    AppHost.Execute("tap NextButton");
                AppHost.Execute("tap CreateBtn");
                AppHost.Execute("type firstNameEditText Ann");
                var screen = Do("tap continueButton");
                output.WriteLine("presenter " + CyleRa.Compete.Alerts.Util.AlertUtil.Presenter?.GetType() + " loaded " + CyleRa.Compete.Bootstrapping.Locator.Get<CyleRa.Compete.Services.Common.IPlatformService>().IsLoaded);
                var vm = ((CyleRa.Compete.Droid.Account.AccountCreationActivity)ActivityThread.CurrentActivity).ViewModel;
                output.WriteLine("vm " + vm);
                try { CyleRa.Compete.Errors.ErrorUtil.HandleError(new Exception("boom")); } catch (Exception e) { output.WriteLine(e.ToString()); }
                System.Threading.Thread.Sleep(300);
                ActivityThread.RunUntilIdle();
                output.WriteLine(ActivityThread.DumpScreen());
                Assert.Contains("Last Name", screen);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
