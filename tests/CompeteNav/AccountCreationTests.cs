using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;
using Host;
using Tests.CompeteCore;
using Xunit;

namespace Tests.CompeteNav
{
    /// <summary>
    /// A new golfer creates an account from the intro tour through the app's three steps; the
    /// account routes answered by the test's handler.
    /// </summary>
    [Collection("CompeteLocator")]
    public class AccountCreationTests
    {
        /// <summary>
        /// The sign-up lookups by method, path and query; the rest goes to the shared handler.
        /// </summary>
        private class AccountsApi : DelegatingHandler
        {
            public string CreatedCustomer;

            public AccountsApi() : base(CompeteHost.Api)
            {
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var uri = request.RequestUri;
                string reply = null;
                switch (uri.AbsolutePath)
                {
                    case "/rest/customers/user-info":
                        if (uri.Query.Contains("q=username"))
                            return new HttpResponseMessage(HttpStatusCode.NotFound) { RequestMessage = request };
                        reply = "null";
                        break;
                    case "/rest/lookups/password-policy/regex": reply = "[{\"PolicyDescription\":\"At least 8 characters\",\"PolicyRegularExpression\":\"^.{8,}$\"}]"; break;
                    case "/rest/countries": reply = "[{\"Code\":\"US\",\"Name\":\"United States\"}]"; break;
                    case "/rest/countries/US/states": reply = "[{\"Code\":\"CO\",\"Name\":\"Colorado\"},{\"Code\":\"FL\",\"Name\":\"Florida\"}]"; break;
                    case "/rest/customers":
                        CreatedCustomer = await request.Content.ReadAsStringAsync();
                        reply = "{}";
                        break;
                    default:
                        return await base.SendAsync(request, cancellationToken);
                }
                return new HttpResponseMessage(HttpStatusCode.OK) { RequestMessage = request, Content = new StringContent(reply, Encoding.UTF8, "application/json") };
            }
        }

        internal static string Await(string command, string until)
        {
            var screen = command == null ? "" : AppHost.Execute(command);
            for (var wait = 0; wait < 100 && !screen.Contains(until); wait++)
            {
                Thread.Sleep(50);
                ActivityThread.RunUntilIdle();
                screen = ActivityThread.DumpScreen();
            }
            return screen;
        }

        [Fact]
        public void A_new_golfer_goes_through_the_three_steps_and_lands_signed_in_on_the_main_screen()
        {
            var api = new AccountsApi();
            var reporting = ReportingUtil.DeviceReportingUtil;
            ReportingUtil.DeviceReportingUtil = new TestReporting(api);
            CompeteHost.AnswerSignIn();
            try
            {
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("compete", AppHost.FindRoot(), Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N")));
                AppHost.Execute("tap continueBtn");
                for (var page = 0; page < 4; page++)
                    AppHost.Execute("tap NextButton");
                AppHost.Execute("tap CreateBtn");

                AppHost.Execute("type firstNameEditText Ann");
                var screen = Await("tap continueButton", "dialog");
                Assert.Contains("A valid last name is required.", screen);
                AppHost.Execute("tap messageButton");
                AppHost.Execute("type lastNameEditText Lee");
                AppHost.Execute("tap genderSelectionButton");
                AppHost.Execute("tap dropDownItem 2");
                screen = Await("tap continueButton", "Step 2 of 3");

                AppHost.Execute("type emailEditText " + CompeteHost.Email);
                AppHost.Execute("type usernameEditText annlee");
                AppHost.Execute("type passwordEditText secret123");
                screen = Await("tap continueButton", "Step 3 of 3");

                Await("tap countrySelectionButton", "dropDownItem");
                Await("tap dropDownItem", "Colorado");
                screen = AppHost.Execute("tap dropDownItem 2");
                Assert.Contains("Button #stateSelectionButton \"Florida\"", screen);
                AppHost.Execute("type postalCodeEditText 33101");
                screen = Await("tap createAccountButton", "Welcome Ann!");
                Assert.Contains("\"UserName\":\"annlee\"", api.CreatedCustomer);
                Assert.Contains("\"StateProvinceCode\":\"FL\"", api.CreatedCustomer);

                screen = AppHost.Execute("tap messageButton");
                Assert.StartsWith("CyleRa.Compete.Droid.MainActivity", screen);
                Assert.True(Locator.Get<IAuthenticationService>().IsAuthenticated().Result);
            }
            finally
            {
                CompeteNavHost.Stop();
                ReportingUtil.DeviceReportingUtil = reporting;
            }
        }
    }
}
