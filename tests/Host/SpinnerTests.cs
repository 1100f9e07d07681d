using System;
using Android.App;
using CyleRa.Business;
using CyleRa.Droid;
using CyleRa.Mobile.GeoData.Service;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Host;
using Tests.CourseAppAccount;
using Tests.SharedServices;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// A spinner on the host does what a finger does on a device: a tap opens its list, a row
    /// tapped is selected. The course app's account form picks its country and state that way.
    /// </summary>
    [Collection("CompeteLocator")]
    public class SpinnerTests
    {
        [Fact]
        public void ANewAccountTakesTheCountryAndStatePickedFromTheFormsSpinners()
        {
            var validation = (AccountValidationService)null;
            var lookup = (ILocationLookupService)null;
            try
            {
                var main = AccountScreensTests.StartToTheMainScreen();
                validation = Locator.Get<AccountValidationService>();
                lookup = Locator.Get<ILocationLookupService>();
                var stub = new ApiStub()
                    .On("GET /rest/lookups/password-policy/regex", "[{\"PolicyDescription\":\"At least 8 characters\",\"PolicyRegularExpression\":\".{8,}\"}]")
                    .On("GET /rest/customers/user-info", "", System.Net.HttpStatusCode.NotFound)
                    .On("GET /rest/countries", "[{\"Code\":\"CA\",\"Name\":\"Canada\"},{\"Code\":\"US\",\"Name\":\"United States\"}]")
                    .On("GET /rest/countries/US/states", "[{\"Code\":\"CO\",\"Name\":\"Colorado\"},{\"Code\":\"TX\",\"Name\":\"Texas\"}]")
                    .On("PUT /rest/customers", "");
                Locator.RegisterInstance(new AccountValidationService(AuthenticationTests.CreateService(stub)));
                Locator.RegisterInstance<ILocationLookupService>(new LocationLookupService(stub.Client<ICyleRaLocationLookupApi>()));
                LoginActivity.Show(main);
                ActivityThread.RunUntilIdle();

                AppHost.Execute("tap createAccountBtn");
                AppHost.Execute("type emailEd new@golf.test");
                AppHost.Execute("type usernameEd newgolfer");
                AppHost.Execute("type passwordEd longer123");
                AppHost.Execute("tap continueButton");
                AccountScreensTests.WaitFor("EditText #firstNameEd");
                AppHost.Execute("type firstNameEd Pat");
                AppHost.Execute("type lastNameEd Golfer");
                AppHost.Execute("type phoneNumberEd 3035550100");
                AppHost.Execute("tap age_switch");
                AppHost.Execute("tap continueButton");
                AccountScreensTests.WaitFor("Spinner #spinner_country");

                Assert.Contains("TextView #text1 \"United States\" [3]", AppHost.Execute("tap spinner_country"));
                AppHost.Execute("tap text1 3");
                AccountScreensTests.WaitFor("View #state_label\n");
                Assert.Contains("TextView #text1 \"Colorado\" [2]", AppHost.Execute("tap spinner_state"));
                var screen = AppHost.Execute("tap text1 2");
                Assert.Contains("TextView \"United States\"\n", screen);
                Assert.Contains("TextView \"Colorado\"\n", screen);
                Assert.DoesNotContain("DropdownPopup", screen);
                AppHost.Execute("type zipcodeEd 80202");
                AppHost.Execute("type cityEd Denver");
                AppHost.Execute("tap continueButton");
                for (var until = DateTime.UtcNow.AddSeconds(10); stub.Count("PUT /rest/customers") == 0 && DateTime.UtcNow < until;)
                {
                    ActivityThread.RunUntilIdle();
                }

                var body = stub.Last("PUT /rest/customers").Body;
                Assert.Contains("\"US\"", body);
                Assert.Contains("\"CO\"", body);
            }
            finally
            {
                ActivityThread.Stop();
                if (validation != null)
                    Locator.RegisterInstance(validation);
                if (lookup != null)
                    Locator.RegisterInstance(lookup);
            }
        }
    }
}
