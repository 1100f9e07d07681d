using Android.App;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Checkout.Service;
using CyleRa.Model;
using Host;
using Moq;
using Xunit;

namespace Tests.Checkout
{
    /// <summary>
    /// Job B5 in the running course app: a tee time's link opens its details, Continue the
    /// checkout, and Book Now with the agreement switched on books it and shows the confirmation.
    /// </summary>
    [Collection("CompeteLocator")]
    public class TeeTimeBookingTests
    {
        [Fact]
        public void ATeeTimeLinkIsBookedThroughTheCheckoutToItsConfirmation()
        {
            IAuthenticationService appAuth = null;
            CyleRaApiService appApi = null;
            IAccountManager appAccount = null;
            IPaymentManager appPayment = null;
            try
            {
                Tests.CourseAppScreens2.AccountScreensTests.StartToTheMainScreen();
                (appAuth, appApi, appAccount, appPayment) = (Locator.Get<IAuthenticationService>(), Locator.Get<CyleRaApiService>(), Locator.Get<IAccountManager>(), Locator.Get<IPaymentManager>());
                var backend = new CheckoutHost();
                var invoice = "{\"FacilityID\":1001,\"Time\":\"2030-05-01T07:12:00\",\"TeeTimeRateID\":9001,\"RateName\":\"Early Bird\",\"PlayerCount\":2,\"PlayerRule\":15,\"HoleCount\":9,\"PolicyItems\":[{\"Key\":\"TEE_TIME_POLICY\",\"Details\":\"Arrive early.\"}]," +
                    "\"CurrencyCode\":\"USD\",\"DueOnline\":{\"Summary\":{\"Total\":0}},\"DueAtCourse\":{\"Summary\":{\"Total\":64}}," +
                    "\"TotalDue\":{\"Items\":[{\"Key\":\"GRNFEE\",\"Original\":64,\"Total\":64}],\"Summary\":{\"Total\":64}}}";
                var app = "/applications/" + CyleraConfigConstant.ApplicationId + "/teetimes/invoice";
                backend.Answer("GET " + app, "{\"IsSuccessful\":true,\"MainInvoice\":" + invoice + "}");
                backend.Answer("POST " + app, "{\"IsSuccessful\":true,\"TeeTimeInvoice\":" + invoice + "}");
                backend.Answer("GET /rest/channel/5/facilities/1001", "{\"ID\":1001,\"Name\":\"Cherry Creek Links\",\"CurrencyCode\":\"USD\"}");
                backend.Answer("GET /rest/channel/5/paymenttypes", "[{\"CurrencyCode\":\"USD\",\"PaymentTypes\":[{\"PaymentTypeId\":9,\"Name\":\"Pay at course\"}]}]");
                backend.Answer("GET /rest/customers/" + CheckoutHost.Email + "/wallet", "{\"CreditCards\":[]}");
                backend.Answer("POST /rest/channel/5/customers/" + CheckoutHost.Email + "/orders",
                    "{\"Results\":[{\"__type\":\"TeeTimeOrderItemResult:#CyleRa.API.Contracts.DataContracts.Order.Results\",\"IsSuccessful\":true," +
                    "\"ReservationConfirmation\":{\"ReservationID\":880001,\"ConfirmationNumber\":\"CC880001\",\"Invoice\":" + invoice + "}}]}");
                backend.Auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
                backend.Auth.Setup(a => a.GetUserProfileAsync(It.IsAny<bool>())).ReturnsAsync(new UserProfile
                {
                    EmailAddress = CheckoutHost.Email, FirstName = "Pat", LastName = "Lee", Address = new UserProfileAddress { Country = "US" }
                });
                var account = backend.SignedInAccountAsync().Result;
                // The wallet refresh after the order answers once the confirmation has replaced the checkout.
                backend.Delays["GET /rest/customers/" + CheckoutHost.Email + "/wallet"] = 1000;
                Locator.RegisterInstance(backend.Auth.Object);
                Locator.RegisterInstance(backend.Api);
                Locator.RegisterInstance<IAccountManager>(account);
                Locator.RegisterInstance<IPaymentManager>(account);

                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/tee-times/facility/1001/tee-time/9001");
                Tests.CourseAppScreens2.AccountScreensTests.WaitFor("\"Continue to Book\"");
                AppHost.Execute("tap primary_action");
                Tests.CourseAppScreens2.AccountScreensTests.WaitFor("#tee_time_agreement_switch");
                AppHost.Execute("tap tee_time_agreement_switch");
                AppHost.Execute("tap \"Book Now\"");
                var screen = Tests.CourseAppScreens2.AccountScreensTests.WaitFor("#confirmation_number");

                Assert.Contains("TextView #confirmation_number \"880001\"", screen);
                Assert.Contains("\"TeeTimeRateId\":9001", backend.BodyOf("POST /rest/channel/5/customers/" + CheckoutHost.Email + "/orders"));
            }
            finally
            {
                ActivityThread.Stop();
                // The locator outlives the app's run: the others find the app's own services.
                if (appAuth != null)
                {
                    Locator.RegisterInstance(appAuth);
                    Locator.RegisterInstance(appApi);
                    Locator.RegisterInstance(appAccount);
                    Locator.RegisterInstance(appPayment);
                }
            }
        }
    }
}
