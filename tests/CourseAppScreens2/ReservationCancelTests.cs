using System;
using Android.App;
using CyleRa.Business;
using CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Droid.CheckoutFlow;
using Cylera.Mobile.Services.AuthenticationService;
using Host;
using Moq;
using Tests.Checkout;
using Tests.TeetimesResult;
using Xunit;

namespace Tests.CourseAppScreens2
{
    /// <summary>
    /// A reservation's cancel action in the running course app, through the cancellation workflow.
    /// </summary>
    [Collection("CompeteLocator")]
    public class ReservationCancelTests
    {
        [Fact]
        public void TheReservationIsCancelledThroughItsCancellationWorkflow()
        {
            IAuthenticationService appAuth = null;
            CyleRaApiService appApi = null;
            try
            {
                var main = AccountScreensTests.StartToTheMainScreen();
                (appAuth, appApi) = (Locator.Get<IAuthenticationService>(), Locator.Get<CyleRaApiService>());
                var backend = new CheckoutHost();
                backend.Answer("GET /rest/customers/" + CheckoutHost.Email + "/reservations/555",
                    "{\"ReservationID\":555,\"Status\":1,\"EligibleForCancellation\":true,\"Invoice\":{\"FacilityID\":101,\"PlayerCount\":2,\"Time\":\"2030-05-02T09:30:00\"}," +
                    "\"Facility\":{\"ID\":101,\"Name\":\"Pine Links\",\"FacilityTags\":[]}}");
                backend.Answer("GET /rest/channel/5/facilities/101/reviews", "{\"ProductReviewID\":101,\"Reviews\":[]}");
                backend.Auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
                Locator.RegisterInstance(backend.Auth.Object);
                Locator.RegisterInstance(backend.Api);
                // In the whole run an earlier test's services may be the ones the checkout's locator asks.
                TestServices.Register(backend.Api);
                TestServices.Register(backend.Auth.Object);
                TestServices.Register(Locator.Get<ReservationHistoryManager>());

                backend.Answer("GET /rest/customers/cancellation/reasons", "[{\"CancellationReasonId\":4,\"Description\":\"Weather\"}]");
                backend.Answer("POST /rest/customers/" + CheckoutHost.Email + "/reservations/555/cancellation-info", "{\"Cancellable\":true,\"Refundable\":false}");
                backend.Answer("PUT /rest/customers/" + CheckoutHost.Email + "/reservation-details/555", "{\"Message\":\"Your reservation has been cancelled.\"}");

                ReservationDetailActivity.StartActivity(main, 555, false);
                var detail = AccountScreensTests.WaitFor("#cancel_button");
                AppHost.Execute("tap cancel_button");
                var workflow = Assert.IsType<CancellationWorkflowActivity>(ActivityThread.CurrentActivity);
                var fragment = Assert.IsType<CancellationWorkflowFragment>(workflow.SupportFragmentManager.FindFragmentById(CancellationWorkflowActivity.DefaultFragmentContainerId));
                AccountScreensTests.WaitFor("Select a reason");
                foreach (var command in new[] { "tap dropdownLayout 1", "tap text1 2", "tap dropdownLayout 2", "tap text1 1", "tap actionButton" })
                    AppHost.Execute(command);
                AccountScreensTests.WaitFor("Confirm Cancellation");
                AppHost.Execute("tap actionButton");
                AccountScreensTests.WaitFor("Return to Reservations");

                // The detail lists its reservation number once (the app's list places it, not its base).
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(detail, "\"555\""));
                Assert.Equal(555, fragment.ReservationId);
                Assert.Contains("\"Players\":0", backend.BodyOf("POST /rest/customers/" + CheckoutHost.Email + "/reservations/555/cancellation-info"));
                Assert.Contains(backend.Requests, r => r.Request == "PUT /rest/customers/" + CheckoutHost.Email + "/reservation-details/555?cancellationreasonid=4");
            }
            finally
            {
                ActivityThread.Stop();
                if (appAuth != null)
                {
                    Locator.RegisterInstance(appAuth);
                    Locator.RegisterInstance(appApi);
                }
            }
        }
    }
}
