using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Droid.SmartPlay.PayAndCheckIn;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.CheckIn;
using Host;
using Moq;
using Newtonsoft.Json;
using Tests.SmartPlay;
using Xunit;

namespace Tests.CourseAppSmartPlay
{
    /// <summary>
    /// A SmartPlay check-in link opened by a signed-in golfer shows the pay-and-check-in screen for
    /// the link's reservation at the link's course (one paid at booking: nothing due, so check-in).
    /// </summary>
    [Collection("CompeteLocator")]
    public class SmartPlayCheckInLinkTests
    {
        [Fact]
        public void ACheckInLinkOpensThePayAndCheckInScreenOfItsReservation()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("course", AppHost.FindRoot(), data);
                ActivityThread.Stop();
                AppHost.Start("course", AppHost.FindRoot(), data);
                var host = new SmartPlayHost();
                var paid = JsonConvert.DeserializeObject<ItemSummaryPrice>(@"{""Items"":[{""Key"":""GRNFEE"",""SubTotal"":80}],""Summary"":{""SalesTax"":6.4,""Total"":86.4}}");
                host.General.Setup(g => g.GetFacilityDetailAsync(4521)).ReturnsAsync(new FacilityDetail { Name = "Desert Links" });
                host.General.Setup(g => g.GetReservationForCheckInAsync(98765)).ReturnsAsync(
                    new SmartPlayReservationDetail { Id = 98765, ReservationPlayerCount = 2, CurrencyCode = "USD", DueOnlineSummary = paid });
                host.Http.Answer("GET", "/internal/course/4521/settings", @"{""VendorId"":""V1"",""EnablePayCheckIn"":true}");
                host.Http.Answer("POST", "/internal/vendors/V1/booking-info", @"{""Slots"":[{""SlotNumber"":""1""},{""SlotNumber"":""2""}]}");
                Locator.RegisterInstance<IAuthenticationService>(host.Auth.Object);
                Locator.RegisterInstance<IGnGeneralProvider>(host.General.Object);
                Locator.RegisterInstance<ISmartPlayFacilityApiProvider>(host.FacilityApi);
                Locator.RegisterInstance<ISmartPlayCheckInService>(host.CheckIn);

                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/smart-play/pay-check-in/4521/98765");
                var screen = SmartPlayOrderingTests.ScreenShowing("\"Desert Links\"");

                Assert.IsType<PayAndCheckInActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("#courseNameTextView \"Desert Links\"", screen);
                Assert.Contains("\"ReservationId\":\"98765\"", host.Http.Body("POST", "/internal/vendors/V1/booking-info"));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
