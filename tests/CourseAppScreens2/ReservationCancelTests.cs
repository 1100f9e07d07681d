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
    /// A reservation's cancel action in the running course app.
    /// </summary>
    [Collection("CompeteLocator")]
    public class ReservationCancelTests
    {
        [Fact]
        public void TheReservationsCancelOpensItsCancellationWorkflow()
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

                ReservationDetailActivity.StartActivity(main, 555, false);
                var detail = AccountScreensTests.WaitFor("#cancel_button");
                AppHost.Execute("tap cancel_button");
                var workflow = Assert.IsType<CancellationWorkflowActivity>(ActivityThread.CurrentActivity);
                var fragment = Assert.IsType<CancellationWorkflowFragment>(workflow.SupportFragmentManager.FindFragmentById(CancellationWorkflowActivity.DefaultFragmentContainerId));
                // The detail lists its reservation number once (the app's list places it, not its base).
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(detail, "\"555\""));
                Assert.Equal(555, fragment.ReservationId);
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
