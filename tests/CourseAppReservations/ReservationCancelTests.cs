using System;
using Android.App;
using CyleRa.Business;
using CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow;
using CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.DropDown;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Droid.CheckoutFlow;
using Cylera.Mobile.Services.AuthenticationService;
using Host;
using Moq;
using Tests.Checkout;
using Tests.CourseAppAccount;
using Tests.TeetimesResult;
using Xunit;

namespace Tests.CourseAppReservations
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
            OpenTheReservationDetail(555,
                "{\"ReservationID\":555,\"Status\":1,\"EligibleForCancellation\":true,\"Invoice\":{\"FacilityID\":101,\"PlayerCount\":2,\"Time\":\"2030-05-02T09:30:00\"}," +
                "\"Facility\":{\"ID\":101,\"Name\":\"Pine Links\",\"FacilityTags\":[]}}",
                "#cancel_button", detail =>
                {
                    AppHost.Execute("tap cancel_button");
                    var workflow = Assert.IsType<CancellationWorkflowActivity>(ActivityThread.CurrentActivity);
                    var fragment = Assert.IsType<CancellationWorkflowFragment>(workflow.SupportFragmentManager.FindFragmentById(CancellationWorkflowActivity.DefaultFragmentContainerId));
                    // The detail lists its reservation number once (the app's list places it, not its base).
                    Assert.Single(System.Text.RegularExpressions.Regex.Matches(detail, "\"555\""));
                    Assert.Equal(555, fragment.ReservationId);
                });
        }

        // A reason drop-down that Android makes again after a rotation (parameterless, without its
        // field) closes its sheet instead of crashing.
        [Fact]
        public void AReasonDropDownMadeAgainClosesItsSheet()
        {
            try
            {
                var main = AccountScreensTests.StartToTheMainScreen();
                var dropDown = (CancellationDropdownFragment)AndroidX.Fragment.App.Fragment.Instantiate(main, typeof(CancellationDropdownFragment).FullName, null);
                dropDown.ShowNow(main.SupportFragmentManager, "CancellationReasonDropdown");
                ActivityThread.RunUntilIdle();

                Assert.DoesNotContain("dialog BottomSheetDialog", ActivityThread.DumpScreen());
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // A reservation with course terms and no tee-time policy among its policies shows its detail with the terms.
        [Fact]
        public void TheReservationDetailShowsTheCourseTermsOfAnInvoiceWithoutATeeTimePolicy()
        {
            OpenTheReservationDetail(556,
                "{\"ReservationID\":556,\"Status\":1,\"Invoice\":{\"FacilityID\":101,\"PlayerCount\":2,\"Time\":\"2030-05-02T09:30:00\"," +
                "\"TermsAndConditions\":\"Carts stay on the paths.\",\"PolicyItems\":[{\"Key\":\"CANCELLATION_POLICY\",\"Details\":\"Cancel up to 24 hours before the tee time.\"}]}," +
                "\"Facility\":{\"ID\":101,\"Name\":\"Pine Links\",\"FacilityTags\":[]}}",
                "Course Terms And Conditions", detail =>
                {
                    Assert.Contains("Course Terms And Conditions", detail);
                    Assert.Contains("Tee Time Cancellation Policy", detail);
                });
        }

        /// <summary>The signed-in golfer's reservation (answered with its JSON) opened in the running app; check gets the screen once it shows waitFor.</summary>
        static void OpenTheReservationDetail(long reservationId, string reservationJson, string waitFor, Action<string> check)
        {
            IAuthenticationService appAuth = null;
            CyleRaApiService appApi = null;
            try
            {
                var main = AccountScreensTests.StartToTheMainScreen();
                (appAuth, appApi) = (Locator.Get<IAuthenticationService>(), Locator.Get<CyleRaApiService>());
                var backend = new CheckoutHost();
                backend.Answer("GET /rest/customers/" + CheckoutHost.Email + "/reservations/" + reservationId, reservationJson);
                backend.Answer("GET /rest/channel/5/facilities/101/reviews", "{\"ProductReviewID\":101,\"Reviews\":[]}");
                backend.Auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
                Locator.RegisterInstance(backend.Auth.Object);
                Locator.RegisterInstance(backend.Api);
                // In the whole run an earlier test's services may be the ones the checkout's locator asks.
                TestServices.Register(backend.Api);
                TestServices.Register(backend.Auth.Object);
                TestServices.Register(Locator.Get<ReservationHistoryManager>());

                ReservationDetailActivity.StartActivity(main, reservationId, false);
                check(AccountScreensTests.WaitFor(waitFor));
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
