// The course app stand-in's customer routes on api.booking.example: reservations (list, detail,
// sanitized detail, change and cancellation, which frees the tee time), the wallet (adding a card
// or gift card is billing: declined), account balance history, vouchers and gift cards from the
// data file, rewards computed from the customer's kept reservations by the data file's rule, and
// the in-app, arrival and departure notices per application, marked read; the quick links of the
// data file on api.teetimes.example.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static partial class CourseApp
    {
        static readonly ConcurrentDictionary<string, HashSet<int>> readNotices = new ConcurrentDictionary<string, HashSet<int>> ();

        static void MapAccount (WebApplication app)
        {
            var api = Hosts.For (app, Hosts.Booking);
            api.MapGet ("/rest/customers/{email}/reservations", (string email, HttpContext context) => {
                email = Customer (context, email);
                var from = DateQuery (context, "play-date-min");
                var to = DateQuery (context, "play-date-max");
                var ids = Query (context, "facilityids")?.Split (',', '|');
                List<Reservation> mine;
                lock (gate)
                    mine = reservations.Where (r => r.Email == email && (from == null || r.Time >= from) && (to == null || r.Time <= to)
                        && (ids == null || ids.Contains (r.FacilityId.ToString ()))).ToList ();
                mine = Query (context, "sort-direction") == "desc" ? mine.OrderByDescending (r => r.Time).ToList () : mine.OrderBy (r => r.Time).ToList ();
                var page = mine.Skip (IntQuery (context, "skip") ?? 0).Take (IntQuery (context, "take") is int t && t > 0 ? t : mine.Count).ToList ();
                return Json (new JsonObject {
                    ["Reservations"] = Nodes (page.Select (ReservationJson)), ["TotalReservations"] = mine.Count,
                    ["Facilities"] = new JsonObject { ["Value"] = Nodes (page.Select (r => r.FacilityId).Distinct ().Select (id => (JsonNode) FacilityJson (FacilityOf (id), null))) }
                });
            });
            api.MapGet ("/rest/customers/{email}/reservations/{id:long}", (string email, long id, HttpContext context) => {
                var reservation = ReservationOf (id, Customer (context, email));
                if (reservation == null)
                    return Results.NotFound ();
                var json = ReservationJson (reservation);
                json ["Facility"] = FacilityJson (FacilityOf (reservation.FacilityId), null);
                return Json (json);
            });
            api.MapGet ("/rest/customers/reservations/{id:long}", (long id) => {
                var r = ReservationOf (id, null);
                if (r == null)
                    return Results.NotFound ();
                var facility = FacilityOf (r.FacilityId);
                return Json (new JsonObject {
                    ["ReservationID"] = r.Id, ["Time"] = Iso (r.Time), ["Players"] = r.Players, ["FacilityID"] = r.FacilityId,
                    ["FacilityName"] = (string) facility ["name"], ["TeeTime"] = new JsonObject { ["FacilityID"] = r.FacilityId, ["Time"] = Iso (r.Time) },
                    ["ChannelID"] = 0, ["FacilityDetail"] = FacilityJson (facility, null),
                    ["ReservationGroup"] = new JsonObject { ["TotalPlayerCount"] = r.Players }
                });
            });
            api.MapGet ("/rest/customers/cancellation/reasons", () => Json (Nodes (data ["cancellationReasons"].AsArray ()
                .Select (r => (JsonNode) new JsonObject { ["CancellationReasonId"] = (int) r ["id"], ["Description"] = (string) r ["text"] }))));
            api.MapPut ("/rest/customers/{email}/reservation-details/{id:long}", async (string email, long id, HttpContext context) => {
                var body = await Social.Body (context);
                var players = (int?) Member (body, "Players") ?? 0;
                var r = ReservationOf (id, Customer (context, email));
                if (r != null && !r.Cancelled && players <= 0) {
                    lock (gate)
                        r.Cancelled = true;
                    ReservationActivity (r, 9);
                    return Json (new JsonObject { ["Message"] = "Your reservation has been cancelled." });
                }
                lock (gate) {
                    if (r == null || r.Cancelled)
                        return Results.NotFound ();
                    if (players > r.Players + FacilityFree (r))
                        return Results.BadRequest (new { Message = "Not enough places at this tee time." });
                    r.Discount = Math.Round (r.Discount * players / r.Players, 2);
                    r.Players = players;
                    return Json (new JsonObject { ["Message"] = $"Your reservation is now for {players} players." });
                }
            });

            api.MapGet ("/rest/customers/{email}/wallet", (string email, HttpContext context) => Json (new JsonObject {
                ["CreditCards"] = new JsonArray (), ["AccountBalance"] = new JsonArray (Money (0)), ["AccountBalances"] = new JsonArray (), ["GiftCardCredit"] = new JsonArray ()
            }));
            api.MapPost ("/rest/customers/{email}/wallet", () => Results.Json (new { Message = "The card was declined by the payment processor.", Code = 402 }, statusCode: 402));
            api.MapDelete ("/rest/customers/{email}/wallet", () => Results.NotFound ());
            api.MapPost ("/rest/customers/{email}/wallet/creditcard/setprimary", () => Results.NotFound ());
            api.MapGet ("/rest/customers/{email}/account-balance-history", () => Json (new JsonArray (new JsonObject {
                ["Balance"] = new JsonObject { ["CurrencyCode"] = Currency, ["Value"] = 0 }, ["Transactions"] = new JsonArray ()
            })));
            api.MapGet ("/rest/lookups/vouchers/{number}", (string number) => Credit ("vouchers", number, "amount"));
            api.MapGet ("/rest/lookups/gift-cards/{number}", (string number) => Credit ("giftCards", number, "balance"));

            api.MapGet ("/rest/customers/{email}/rewards/profile", (string email, HttpContext context) => {
                var (points, lifetime, credits) = Rewards (Customer (context, email));
                var rule = data ["rewardsRule"];
                return Json (new JsonObject {
                    ["RewardsPoints"] = points, ["LifetimePoints"] = lifetime, ["PointsToNextReward"] = (int) rule ["pointsPerCredit"] - points,
                    ["RewardsAvailable"] = credits,
                    ["Rewards"] = Nodes (Enumerable.Range (1, credits).Select (i => (JsonNode) new JsonObject {
                        ["RewardCode"] = "CREDIT" + i, ["RewardName"] = $"${(int) rule ["creditValue"]} tee-time credit", ["Value"] = (int) rule ["creditValue"], ["WasUsed"] = false }))
                });
            });
            api.MapGet ("/rest/customers/{email}/rewards/tee-time-credits", (string email, HttpContext context) => {
                var (_, _, credits) = Rewards (Customer (context, email));
                return Json (Nodes (Enumerable.Range (1, credits).Select (i => (JsonNode) new JsonObject {
                    ["Code"] = "CREDIT" + i, ["CodeId"] = i, ["CouponId"] = i, ["IsAvailable"] = true, ["PromoTypeId"] = 1,
                    ["ExpirationDate"] = Iso (DateTime.Today.AddYears (1)), ["Description"] = $"${(int) data ["rewardsRule"] ["creditValue"]} off a tee time"
                })));
            });
            api.MapGet ("/rest/customers/{email}/rewards/worry-free-credits", () => Json (new JsonArray ()));
            api.MapGet ("/rest/customers/{email}/rewards/waived-fee-credits", () => Json (new JsonObject { ["Summary"] = new JsonArray () }));

            // The quick links page, at the address the course app's settings build from its baseApiUrl.
            Hosts.For (app, "api.teetimes.example").MapGet ("/applications/{app:int}/quicklinks", () => Json (new JsonObject {
                ["Sections"] = new JsonArray (new JsonObject {
                    ["Id"] = "links", ["Title"] = "Quick links", ["RowHeight"] = 80,
                    ["Items"] = Nodes (data ["quickLinks"].AsArray ().Select (l => (JsonNode) new JsonObject {
                        ["Id"] = ((int) l ["id"]).ToString (), ["Title"] = (string) l ["title"], ["DestinationUrl"] = (string) l ["url"] }))
                })
            }));

            MapNotices (api, "/notifications/mobile/{app:int}/in_app_notifications", "/notifications/mobile/{app:int}/on_arrival", "/notifications/mobile/{app:int}/on_departure", "/notifications/mobile/{app:int}/{id:int}");
            MapNotices (api, "/applications/{app:int}/notifications/inapp", "/applications/{app:int}/notifications/arrival", "/applications/{app:int}/notifications/departure", "/applications/{app:int}/notifications/{id:int}/read");
        }

        /// <summary>Places still free at a reservation's tee time.</summary>
        static int FacilityFree (Reservation r) => (int) FacilityOf (r.FacilityId) ["teeSheet"] ["players"] - Booked (r.FacilityId, r.Time);

        static Reservation ReservationOf (long id, string email)
        {
            lock (gate)
                return reservations.FirstOrDefault (r => r.Id == id && (email == null || r.Email == email));
        }

        /// <summary>A voucher or gift card of the data file by its number.</summary>
        static IResult Credit (string list, string number, string amount)
        {
            var credit = data [list].AsArray ().FirstOrDefault (c => (string) c ["number"] == number);
            return credit == null ? Results.NotFound () : Json (new JsonObject { ["Number"] = number, ["Balance"] = Money ((decimal) credit [amount]) });
        }

        /// <summary>The data file's rule over the customer's kept reservations: points per player, a credit per so many points.</summary>
        public static (int Points, int Lifetime, int Credits) Rewards (string email)
        {
            var rule = data ["rewardsRule"];
            int lifetime;
            lock (gate)
                lifetime = reservations.Where (r => r.Email == email && email != null && !r.Cancelled).Sum (r => r.Players) * (int) rule ["pointsPerPlayer"];
            var perCredit = (int) rule ["pointsPerCredit"];
            return (lifetime % perCredit, lifetime, lifetime / perCredit);
        }

        static JsonObject ReservationJson (Reservation r)
        {
            var slot = new Slot {
                FacilityId = r.FacilityId, Time = r.Time, Holes = r.Holes, RateName = r.RateName, Price = r.PerPlayer,
                Tags = new string [0], Available = r.Players
            };
            var invoice = InvoiceJson (new Quote { Slot = slot, Players = r.Players, PromoCode = r.PromoCode, Discount = r.Discount, Fee = r.Fee, PaidAtCourse = true });
            invoice ["TeeTimeRateID"] = r.RateId;
            return new JsonObject {
                ["ReservationID"] = r.Id, ["ConfirmationNumber"] = "CC" + r.Id, ["InventoryChannelID"] = 0,
                ["EligibleForCancellation"] = !r.Cancelled && r.Time > DateTime.Now, ["Status"] = r.Cancelled ? 0 : 1,
                ["Invoice"] = invoice, ["FacilityDetailAvailable"] = true, ["Payments"] = new JsonArray (), ["PaymentDetails"] = new JsonArray (),
                ["Donations"] = new JsonArray (), ["Buddies"] = new JsonArray (), ["ArePaymentsScheduled"] = false,
                ["ReservationGroup"] = new JsonObject { ["TotalPlayerCount"] = r.Players }
            };
        }

        /// <summary>The notices of one application's routes: the data file's in-app notices, kept read per customer.</summary>
        static void MapNotices (Microsoft.AspNetCore.Routing.RouteGroupBuilder api, string inApp, string arrival, string departure, string read)
        {
            api.MapGet (inApp, (int app, HttpContext context) => {
                var email = Query (context, "email") ?? Customer (context) ?? "";
                var tab = IntQuery (context, "inboxTab");
                var offset = IntQuery (context, "offset") ?? 0;
                var limit = IntQuery (context, "limit") is int l && l > 0 ? l : 20;
                var seen = readNotices.GetOrAdd (app + ":" + email, _ => new HashSet<int> ());
                var all = data ["notifications"].AsArray ().Where (n => tab == null || (int) n ["inboxTab"] == tab).ToList ();
                lock (gate)
                    return Json (new JsonObject {
                        ["items"] = Nodes (all.Skip (offset).Take (limit).Select (n => (JsonNode) Notice (n, app, seen.Contains ((int) n ["id"])))),
                        ["Pagination"] = new JsonObject { ["Offset"] = offset, ["Limit"] = limit, ["Total"] = all.Count },
                        ["paging"] = new JsonObject { ["Offset"] = offset, ["page"] = offset / limit + 1, ["recordsPerPage"] = limit },
                        ["totalPages"] = (all.Count + limit - 1) / limit, ["totalRecords"] = all.Count
                    });
            });
            api.MapGet (arrival, (int app) => Json (Notice (data ["arrivalNotice"], app, false)));
            api.MapGet (departure, (int app) => Json (Notice (data ["departureNotice"], app, false)));
            api.MapPut (read, (int app, int id, HttpContext context) => {
                lock (gate)
                    readNotices.GetOrAdd (app + ":" + (Query (context, "email") ?? Customer (context) ?? ""), _ => new HashSet<int> ()).Add (id);
                return Results.Ok ();
            });
        }

        static JsonObject Notice (JsonNode n, int app, bool read) => new JsonObject {
            ["Id"] = (int) n ["id"], ["ApplicationId"] = app, ["Name"] = (string) n ["title"], ["Title"] = (string) n ["title"],
            ["Message"] = (string) n ["message"], ["InboxTab"] = (int?) n ["inboxTab"] ?? 0, ["SendImmediately"] = true,
            ["SentDateTime"] = (string) n ["date"] ?? Iso (DateTime.Now), ["CreatedDate"] = (string) n ["date"] ?? Iso (DateTime.Now), ["IsRead"] = read
        };
    }
}
