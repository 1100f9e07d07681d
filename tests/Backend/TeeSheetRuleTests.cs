extern alias server;
using System;
using System.Text.Json.Nodes;
using server::Backend;
using Xunit;

namespace Tests.BackendStandIn
{
    /// <summary>
    /// The backend stand-in's tee-sheet rules for the course app: a quote takes an eligible promo
    /// code off the green fees (and refuses one the group does not qualify for), and a booked tee
    /// time leaves the sheet with fewer places.
    /// </summary>
    public class TeeSheetRuleTests
    {
        static long RateOf (int facilityId, int hour, int holes) =>
            new CourseApp.Slot { FacilityId = facilityId, Time = DateTime.Today.AddDays (2).AddHours (hour), Holes = holes }.RateId;

        [Fact]
        public void AQuoteTakesAnEligiblePromoCodeAndABookingTakesItsPlaces ()
        {
            var afternoon = CourseApp.SlotOf (RateOf (1002, 13, 18));
            var quote = CourseApp.Price (afternoon, 3, new [] { "river20" });
            var tooFew = CourseApp.Price (afternoon, 2, new [] { "RIVER20" });

            Assert.Equal (49m, afternoon.Price);
            Assert.Equal ("RIVER20", quote.PromoCode);
            Assert.Equal (147m - 29.4m + 7.5m, quote.Total);
            Assert.Equal ("RIVER20", tooFew.RefusedCode);
            Assert.Equal (98m + 5m, tooFew.Total);

            var rate = RateOf (1001, 7, 18);
            var order = new JsonObject {
                ["Details"] = new JsonArray (new JsonObject {
                    ["__type"] = "TeeTimeOrderItemDetail:#CyleRa.API.Contracts.DataContracts.Order.Items",
                    ["TeeTimeRateId"] = rate, ["Invoice"] = new JsonObject { ["PlayerCount"] = 3 } }),
                ["PaymentInformation"] = new JsonArray ()
            };
            var booked = CourseApp.PlaceOrder ("sheet@example.com", order);
            var full = CourseApp.PlaceOrder ("sheet@example.com", order);

            Assert.True ((bool) booked ["Results"] [0] ["IsSuccessful"]);
            Assert.Equal (1, CourseApp.SlotOf (rate).Available);
            Assert.False ((bool) full ["Results"] [0] ["IsSuccessful"]);
        }
    }
}
