using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;
using Cylera.Social.Services;
using CyleRa.Business;
using CyleRa.Checkout.Service;
using CyleRa.Droid;
using CyleRa.Droid.Fragments;
using Host;
using Moq;
using Tests.Checkout;
using Xunit;

namespace Tests.CourseAppReservations
{
    /// <summary>
    /// The main screen's Reservations tab: the reservation history, or the way to log in.
    /// </summary>
    [Collection("CompeteLocator")]
    public class ReservationsTabTests
    {
        static MainActivity StartToTheMainScreen()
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
        public void AGuestIsAskedToLogInAndTheActionOpensTheLogIn()
        {
            try
            {
                var main = StartToTheMainScreen();

                main.SelectTab(1);
                var message = "\"" + ReservationHistoryResource.LoginToSeeReservationsMessage + "\"";
                for (var i = 0; i < 50 && !ActivityThread.DumpScreen().Contains(message); i++)
                {
                    ActivityThread.RunUntilIdle();
                }

                Assert.Contains(main.SupportFragmentManager.Fragments, f => f is ReservationsFragment);
                Assert.Contains(message, ActivityThread.DumpScreen());
                ActivityThread.FindView("main_action").PerformClick();
                ActivityThread.RunUntilIdle();

                Assert.IsType<LoginActivity>(ActivityThread.CurrentActivity);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void ASignedInGolferSeesTheirReservations()
        {
            IAuthenticationService appAuth = null;
            CyleRaApiService appApi = null;
            IInvitePlayService appInvites = null;
            try
            {
                var main = StartToTheMainScreen();
                (appAuth, appApi, appInvites) = (Locator.Get<IAuthenticationService>(), Locator.Get<CyleRaApiService>(), Locator.Get<IInvitePlayService>());
                var backend = new CheckoutHost();
                backend.Answer("GET /rest/customers/" + CheckoutHost.Email + "/reservations",
                    "{\"TotalReservations\":1,\"Reservations\":[{\"ReservationID\":555,\"Status\":1,\"Invoice\":{\"FacilityID\":101,\"PlayerCount\":2," +
                    "\"Time\":\"2030-05-02T09:30:00\"}}],\"Facilities\":{\"Value\":[{\"ID\":101,\"Name\":\"Pine Links\"}]}}");
                Locator.RegisterInstance(backend.Auth.Object);
                Locator.RegisterInstance(backend.Api);
                Locator.RegisterInstance(Mock.Of<IInvitePlayService>(s => s.GetAllAcceptedInvites(null, 200) == System.Threading.Tasks.Task.FromResult<IList<ReservationInviteDetail>>(new List<ReservationInviteDetail>())));

                main.SelectTab(1);
                // The history loads off the UI thread: the host runs until the list shows it.
                for (var i = 0; i < 50 && !ActivityThread.DumpScreen().Contains("#course_name"); i++)
                {
                    ActivityThread.RunUntilIdle();
                }

                var screen = ActivityThread.DumpScreen();
                Assert.Contains("TextView #course_name \"Pine Links\"", screen);
                Assert.DoesNotContain("\"Cancelled\"", screen);
                Assert.Contains(backend.Requests, r => r.Request.StartsWith("GET /rest/customers/" + CheckoutHost.Email + "/reservations?"));
            }
            finally
            {
                ActivityThread.Stop();
                // The locator outlives the app's run: the others find the app's own services.
                if (appAuth != null)
                {
                    Locator.RegisterInstance(appAuth);
                    Locator.RegisterInstance(appApi);
                    Locator.RegisterInstance(appInvites);
                }
            }
        }
    }
}
