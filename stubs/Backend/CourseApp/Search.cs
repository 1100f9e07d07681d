// The course app stand-in's search and facility routes on api.booking.example (facility summaries
// and facilities by position, radius or ids, a facility's detail, tee times, sold tee times,
// reviews, rate tags, favourite facilities), reviews-cdn.example (a facility's review statistics and secondary ratings)
// and geo.example (the lookup of a place or course name, with its position).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static partial class CourseApp
    {
        static readonly ConcurrentDictionary<string, HashSet<int>> favourites = new ConcurrentDictionary<string, HashSet<int>> ();

        static void MapSearch (WebApplication app)
        {
            var api = Hosts.For (app, Hosts.Booking);
            api.MapGet ("/rest/channel/{channel}/facility-summaries", (HttpContext context) => Json (Summaries (context)));
            api.MapGet ("/rest/channel/{channel}/facilities", (HttpContext context) => Json (Nodes (Near (context).Select (f => FacilityJson (f.Facility, f.Miles)))));
            api.MapGet ("/rest/channel/{channel}/facilities/{id:int}", (int id, HttpContext context) => {
                var facility = FacilityOf (id);
                return facility == null ? Results.NotFound () : Json (FacilityJson (facility, null, DateTime.Today.AddDays (1)));
            });
            api.MapGet ("/rest/channel/{channel}/facilities/{id:int}/tee-times", (int id, HttpContext context) => {
                var facility = FacilityOf (id);
                return facility == null ? Results.NotFound () : Json (new JsonObject {
                    ["TeeTimes"] = Nodes (Ratesets (Filtered (facility, context))),
                    ["PromotedCampaigns"] = new JsonArray ()
                });
            });
            // The course app's own search over its facilities (their ids in the body, else all of the data file).
            api.MapPost ("/applications/{app:int}/teetimes/facilities/{ios}", async Task<IResult> (HttpContext context) =>
                Json (Nodes ((await BodyIds (context)).Select (id => (JsonNode) FacilityJson (FacilityOf (id), null)).Select (f => { f ["IsChecked"] = true; return f; }))));
            api.MapPost ("/applications/{app:int}/teetimes", async Task<IResult> (HttpContext context) => {
                var slots = (await BodyIds (context)).SelectMany (id => Filtered (FacilityOf (id), context)).OrderBy (s => s.Time).ToList ();
                return Json (new JsonObject {
                    ["TeeTimes"] = Nodes (Ratesets (slots)), ["PromotedCampaigns"] = new JsonArray (), ["IsGuestRateActive"] = false,
                    ["IsFeaturedProductsActive"] = false, ["IsPlayerPartnerActive"] = false
                });
            });
            api.MapGet ("/applications/{app:int}/teetimes/facilitiesSearch", (HttpContext context) => Json (Nodes (Facilities.Select (f => {
                var slots = Filtered (f, context);
                var json = FacilityJson (f, null);
                json ["PriceMin"] = slots.Count == 0 ? null : slots.Min (s => s.Price);
                json ["PriceMax"] = slots.Count == 0 ? null : slots.Max (s => s.Price);
                json ["HasTeeTimes"] = slots.Count > 0;
                return (JsonNode) json;
            }))));
            api.MapGet ("/rest/channel/{channel}/facilities/{id:int}/tee-times/sold", (int id, HttpContext context) => {
                var from = DateQuery (context, "date-min") ?? DateTime.Today;
                var to = DateQuery (context, "date-max") ?? from;
                lock (gate)
                    return Json (Nodes (reservations.Where (r => !r.Cancelled && r.FacilityId == id && r.Time.Date >= from.Date && r.Time.Date <= to.Date)
                        .Select (r => (JsonNode) new JsonObject { ["Id"] = r.Id, ["Amount"] = r.Players, ["Time"] = Iso (r.Time) }).ToList ()));
            });
            api.MapGet ("/rest/channel/{channel}/facilities/{id:int}/trade-time-offers", () => Json (new JsonArray ()));
            api.MapGet ("/rest/channel/{channel}/facilities/{id:int}/reviews", (int id, HttpContext context) => Json (Reviews (id, IntQuery (context, "take"))));
            api.MapGet ("/rest/lookups/rate-tags", () => Json (Nodes (data ["rateTags"].AsArray ().Select (t => (JsonNode) new JsonObject { ["Code"] = (string) t ["code"], ["Title"] = (string) t ["title"] }))));
            api.MapGet ("/rest/channel/{channel}/customers/favorite-facilities", (HttpContext context) => {
                var email = Customer (context);
                if (email == null)
                    return Results.Unauthorized ();
                lock (gate)
                    return Json (Array (favourites.GetOrAdd (email, _ => new HashSet<int> ()).ToList ()));
            });
            api.MapPut ("/rest/channel/{channel}/customers/favorite-facilities/{id:int}", (int id, HttpContext context) => Favourite (context, id, true));
            api.MapDelete ("/rest/channel/{channel}/customers/favorite-facilities/{id:int}", (int id, HttpContext context) => Favourite (context, id, false));

            Hosts.For (app, Hosts.ReviewsCdn).MapGet ("/facilities/{id:int}", (int id) => {
                var reviews = Reviews (id, null);
                // The secondary ratings are each one's average over the reviews that give it.
                var given = (FacilityOf (id)? ["reviews"]?.AsArray () ?? new JsonArray ()).Select (r => r ["secondary"]?.AsObject ()).Where (r => r != null).ToList ();
                var secondary = new JsonObject ();
                foreach (var name in given.SelectMany (r => r.Select (p => p.Key)).Distinct ().ToList ())
                    secondary [name] = Math.Round (given.Where (r => r [name] != null).Average (r => (double) r [name]), 1);
                var stats = new JsonObject {
                    ["OverallRating"] = (decimal) reviews ["AverageRating"], ["RatingsCount"] = (int) reviews ["TotalReviewCount"],
                    ["RecommendedCount"] = reviews ["Reviews"].AsArray ().Count (r => (bool) r ["IsRecommended"]), ["SecondaryRatings"] = secondary
                };
                return Json (new JsonObject {
                    ["Courses"] = new JsonArray (new JsonObject { ["Images"] = new JsonArray (), ["ReviewStats"] = new JsonObject { ["Stats"] = stats } }),
                    ["Listings"] = new JsonArray ()
                });
            });

            Hosts.For (app, Hosts.Geo).MapGet ("/lookup", (HttpContext context) => {
                var query = (Query (context, "q") ?? "").Trim ();
                var take = IntQuery (context, "take") ?? 25;
                var hits = data ["places"].AsArray ().Where (p => Matches ((string) p ["title"], query))
                    .Select (p => (JsonNode) new JsonObject { ["id"] = (string) p ["id"], ["title"] = (string) p ["title"], ["type"] = "location", ["location"] = Position (p) })
                    .Concat (Facilities.Where (f => Matches ((string) f ["name"], query))
                        .Select (f => (JsonNode) new JsonObject { ["id"] = ((int) f ["id"]).ToString (), ["title"] = (string) f ["name"], ["type"] = "course", ["location"] = Position (f) }))
                    .Take (take);
                return Json (new JsonObject { ["hits"] = Nodes (hits) });
            });
        }

        /// <summary>A place's or facility's position as a geo hit carries it.</summary>
        static JsonObject Position (JsonNode place) => new JsonObject { ["lat"] = (double) place ["latitude"], ["lng"] = (double) place ["longitude"] };

        /// <summary>The data file's facilities a body's list of ids names (all when it names none).</summary>
        static async Task<List<int>> BodyIds (HttpContext context)
        {
            var ids = (await Social.Body (context) as JsonArray)?.Select (i => (int) i).Where (i => FacilityOf (i) != null).ToList ();
            return ids?.Count > 0 ? ids : Facilities.Select (f => (int) f ["id"]).ToList ();
        }

        static bool Matches (string title, string query) => query.Length > 0 && title.Contains (query, StringComparison.OrdinalIgnoreCase);

        static IResult Favourite (HttpContext context, int id, bool add)
        {
            var email = Customer (context);
            if (email == null)
                return Results.Unauthorized ();
            if (FacilityOf (id) == null)
                return Results.NotFound ();
            lock (gate) {
                var set = favourites.GetOrAdd (email, _ => new HashSet<int> ());
                if (add)
                    set.Add (id);
                else
                    set.Remove (id);
            }
            return Results.Ok ();
        }

        static DateTime? DateQuery (HttpContext context, string name) =>
            DateTime.TryParse (Query (context, name), CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?) null;

        /// <summary>The facilities within the asked radius (miles, 25 when none) of the asked position, nearest first.</summary>
        static IEnumerable<(JsonNode Facility, double Miles)> Near (HttpContext context)
        {
            var lat = double.TryParse (Query (context, "latitude"), NumberStyles.Any, CultureInfo.InvariantCulture, out var a) ? a : (double?) null;
            var lon = double.TryParse (Query (context, "longitude"), NumberStyles.Any, CultureInfo.InvariantCulture, out var b) ? b : (double?) null;
            var radius = IntQuery (context, "proximity") is int p && p > 0 ? p : 25;
            var ids = Query (context, "ids");
            return Facilities
                .Select (f => (Facility: f, Miles: lat == null || lon == null ? 0 : Miles (lat.Value, lon.Value, (double) f ["latitude"], (double) f ["longitude"])))
                .Where (f => ids != null ? ids.Split (',').Contains (((int) f.Facility ["id"]).ToString ()) : f.Miles <= radius)
                .OrderBy (f => f.Miles);
        }

        /// <summary>A facility's tee times that meet the request's filters (dates, times, players, holes, price), named as the
        /// channel's routes name them (date-min) or the course app's own (datemin).</summary>
        static List<Slot> Filtered (JsonNode facility, HttpContext context)
        {
            string q (string name, string other) => Query (context, name) ?? Query (context, other);
            DateTime? date (string name, string other) => DateTime.TryParse (q (name, other), CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : (DateTime?) null;
            int? number (string name, string other) => int.TryParse (q (name, other), out var n) ? n : (int?) null;
            decimal? money (string name, string other) => decimal.TryParse (q (name, other), NumberStyles.Any, CultureInfo.InvariantCulture, out var m) ? m : (decimal?) null;
            var from = date ("date-min", "datemin") ?? DateTime.Today;
            var to = date ("date-max", "datemax") ?? from;
            return Search (facility, from, to, q ("time-min", "timemin"), q ("time-max", "timemax"), number ("players", "playercount"),
                number ("holes", "holecount"), money ("price-min", "pricemin"), money ("price-max", "pricemax"));
        }

        static JsonObject Summaries (HttpContext context)
        {
            var items = new JsonArray ();
            foreach (var (facility, miles) in Near (context)) {
                var slots = Filtered (facility, context);
                if (slots.Count == 0)
                    continue;
                var item = FacilityJson (facility, miles);
                item ["MinDate"] = Iso (slots.Min (s => s.Time));
                item ["MaxDate"] = Iso (slots.Max (s => s.Time));
                item ["MinPrice"] = slots.Min (s => s.Price);
                item ["MaxPrice"] = slots.Max (s => s.Price);
                item ["AvailableTeeTimes"] = slots.Select (s => s.Time).Distinct ().Count ();
                items.Add (item);
            }
            var skip = IntQuery (context, "skip") ?? 0;
            var take = IntQuery (context, "take") is int t && t > 0 ? t : items.Count;
            return new JsonObject {
                ["Items"] = Nodes (items.Skip (skip).Take (take).Select (i => i.DeepClone ()).ToList ()),
                ["ResultCount"] = items.Count
            };
        }

        /// <summary>A facility as the apps read it (summary, search result and detail share these members).</summary>
        static JsonObject FacilityJson (JsonNode f, double? miles, DateTime? ratesDay = null)
        {
            var address = f ["address"];
            var course = f ["courses"] [0];
            var reviews = Reviews ((int) f ["id"], null);
            var json = new JsonObject {
                ["ID"] = (int) f ["id"], ["Name"] = (string) f ["name"],
                ["Latitude"] = (double) f ["latitude"], ["Longitude"] = (double) f ["longitude"],
                ["Distance"] = miles == null ? null : Math.Round (miles.Value, 1),
                ["Address"] = new JsonObject {
                    ["Line1"] = (string) address ["line1"], ["City"] = (string) address ["city"], ["StateProvince"] = (string) address ["state"],
                    ["StateProvinceCode"] = (string) address ["stateCode"], ["PostalCode"] = (string) address ["postalCode"], ["Country"] = (string) address ["country"]
                },
                ["CurrencyCode"] = Currency, ["Description"] = (string) f ["description"], ["PhoneNumber"] = (string) f ["phone"],
                ["EmailAddress"] = (string) f ["email"], ["WebsiteAddress"] = (string) f ["website"], ["TimeZoneOffset"] = (double) f ["timeZoneOffset"],
                ["IsActive"] = true, ["IsMultiCourse"] = f ["courses"].AsArray ().Count > 1,
                ["FacilityTags"] = Nodes (f ["tags"].AsArray ().Select (t => (JsonNode) new JsonObject { ["FacilityTagCode"] = (string) t })),
                ["Tags"] = f ["tags"].DeepClone (),
                ["AverageRating"] = reviews ["AverageRating"].DeepClone (), ["NumberOfReviews"] = reviews ["TotalReviewCount"].DeepClone (),
                ["RatingSummary"] = new JsonObject { ["Value"] = new JsonObject {
                    ["ProductReviewID"] = (int) f ["id"], ["AverageRating"] = reviews ["AverageRating"].DeepClone (),
                    ["TotalReviewCount"] = reviews ["TotalReviewCount"].DeepClone (),
                    ["TotalRecommended"] = reviews ["Reviews"].AsArray ().Count (r => (bool) r ["IsRecommended"]) } },
                ["CourseStatistics"] = new JsonObject { ["Value"] = new JsonObject {
                    ["Par"] = (int) course ["par"], ["Holes"] = f ["teeSheet"] ["holes"].AsArray ().Max (h => (int) h),
                    ["Yardage"] = (int) course ["yardage"], ["Slope"] = (int) course ["slope"], ["Rating"] = (decimal) course ["rating"] } },
                ["PromotedCampaigns"] = new JsonArray ()
            };
            if (f ["smartPlay"] != null)
                json ["FacilityVendors"] = new JsonObject { ["Value"] = new JsonObject { ["Vendors"] = new JsonArray (new JsonObject { ["VendorId"] = (string) f ["smartPlay"] ["vendorId"] }) } };
            if (ratesDay != null) {
                var slots = Slots (f, ratesDay.Value).ToList ();
                json ["MinPrice"] = slots.Count == 0 ? 0 : slots.Min (s => s.Price);
                json ["Ratesets"] = new JsonObject { ["Value"] = Nodes (Ratesets (slots)) };
            }
            return json;
        }

        /// <summary>The tee times grouped by time: one rate per hole count, the cheapest shown.</summary>
        static List<JsonNode> Ratesets (List<Slot> slots)
        {
            return slots.GroupBy (s => (s.FacilityId, s.Time)).Select (g => {
                var rates = g.Select (RateJson).ToList ();
                return (JsonNode) new JsonObject {
                    ["FacilityID"] = g.Key.FacilityId, ["Time"] = Iso (g.Key.Time),
                    ["DisplayRate"] = RateJson (g.OrderBy (s => s.Price).First ()),
                    ["Rates"] = Nodes (rates), ["HasMoreRates"] = rates.Count > 1, ["HasHotDealRate"] = false,
                    ["PlayerRule"] = g.First ().PlayerRule, ["EligiblePromotedCampaigns"] = new JsonArray ()
                };
            }).ToList ();
        }

        static JsonNode RateJson (Slot s) => new JsonObject {
            ["TeeTimeRateID"] = s.RateId, ["RateName"] = s.RateName,
            ["SinglePlayerPrice"] = new JsonObject { ["GreensFees"] = Money (s.Price) },
            ["PlayerRule"] = s.PlayerRule, ["AcceptCreditCard"] = true, ["DiscountPercent"] = 0, ["IpoDiscountPercent"] = 0,
            ["DiscountsApplied"] = new JsonArray (), ["GolfRange"] = 0, ["HoleCount"] = s.Holes, ["IsHotDeal"] = false,
            ["RateTagCodes"] = Array (s.Tags), ["Transportation"] = s.Tags.Contains ("CART") ? "Cart" : "Walking"
        };

        /// <summary>A facility's reviews from the data file with those written since, newest first.</summary>
        static JsonObject Reviews (int facilityId, int? take)
        {
            var facility = FacilityOf (facilityId);
            var reviews = (facility? ["reviews"]?.AsArray () ?? new JsonArray ()).Select (r => (JsonNode) new JsonObject {
                ["UserName"] = (string) r ["user"], ["ReviewDate"] = (string) r ["date"], ["Rating"] = (decimal) r ["rating"],
                ["ReviewTitle"] = (string) r ["title"], ["ReviewText"] = (string) r ["text"], ["IsRecommended"] = (bool) r ["recommended"],
                ["VerifiedPurchaser"] = false
            }).OrderByDescending (r => (string) r ["ReviewDate"]).ToList ();
            var average = reviews.Count == 0 ? 0 : Math.Round (reviews.Average (r => (decimal) r ["Rating"]), 1);
            return new JsonObject {
                ["ProductReviewID"] = facilityId, ["Reviews"] = Nodes (reviews.Take (take ?? reviews.Count)),
                ["Subratings"] = new JsonArray (), ["TotalReviewCount"] = reviews.Count, ["AverageRating"] = average
            };
        }
    }
}
