// Stand-in for the course app's routes (facilities, tee times, checkout, wallet, reservations, store, rewards, notifications, quick links, SmartPlay, course play on scoring.example and course-gps.example): their routes, kept state and data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static partial class CourseApp
    {
        /// <summary>The invented facilities, tee sheets, store and SmartPlay data (Data/course.json).</summary>
        static readonly JsonNode data = Hosts.Data ("course.json");
        static readonly object gate = new object ();

        public static void Map (WebApplication app)
        {
            MapSearch (app);
            MapCheckout (app);
            MapAccount (app);
            MapStore (app);
            MapSmartPlay (app);
            MapCoursePlay (app);
        }

        static IEnumerable<JsonNode> Facilities => data ["facilities"].AsArray ();

        static JsonNode FacilityOf (long id) => Facilities.FirstOrDefault (f => (long) f ["id"] == id);

        /// <summary>A kept reservation's facility as an activity names it, and its tee time (none for an unknown reservation).</summary>
        public static (JsonObject Facility, DateTime? PlayDate) ReservationFacility (long reservationId)
        {
            Reservation r;
            lock (gate)
                r = reservations.FirstOrDefault (x => x.Id == reservationId);
            return r == null ? (null, null) : (new JsonObject { ["Id"] = r.FacilityId, ["Name"] = (string) FacilityOf (r.FacilityId) ["name"] }, r.Time);
        }

        /// <summary>A tee time booked (8) or cancelled (9) in its golfer's activity feed.</summary>
        static void ReservationActivity (Reservation r, int action)
        {
            var golfer = Social.PersonOf (r.Email);
            Social.Record (golfer, action, 3, r.Id, null, "ReservationMetadata", new JsonObject {
                ["Member"] = Social.Member (golfer), ["Facility"] = ReservationFacility (r.Id).Facility, ["PlayDate"] = r.Time,
            });
        }

        static string Currency => (string) data ["currency"];

        /// <summary>A JSON answer written as the apps' models name their members.</summary>
        static IResult Json (JsonNode node) => Results.Content (node?.ToJsonString () ?? "null", "application/json");

        static JsonArray Array<T> (IEnumerable<T> items) => new JsonArray (items.Select (i => (JsonNode) JsonValue.Create (i)).ToArray ());

        static JsonArray Nodes (IEnumerable<JsonNode> items) => new JsonArray (items.ToArray ());

        static JsonObject Money (decimal value) => new JsonObject { ["Value"] = value, ["CurrencyCode"] = Currency };

        static string Query (HttpContext context, string name)
        {
            foreach (var pair in context.Request.Query)
                if (string.Equals (pair.Key, name, StringComparison.OrdinalIgnoreCase))
                    return pair.Value.ToString ();
            return null;
        }

        static int? IntQuery (HttpContext context, string name) => int.TryParse (Query (context, name), out var value) ? value : (int?) null;

        static decimal? DecimalQuery (HttpContext context, string name) =>
            decimal.TryParse (Query (context, name), NumberStyles.Any, CultureInfo.InvariantCulture, out var value) ? value : (decimal?) null;


        /// <summary>A member of a body the app sent, whatever the case of its name.</summary>
        static JsonNode Member (JsonNode node, string name)
        {
            if (node is JsonObject obj)
                foreach (var pair in obj)
                    if (string.Equals (pair.Key, name, StringComparison.OrdinalIgnoreCase))
                        return pair.Value;
            return null;
        }

        /// <summary>The signed-in customer, else the email in the route (guests and links name it there).</summary>
        static string Customer (HttpContext context, string email = null) => Accounts.CustomerOf (context) ?? email;

        /// <summary>Distance in miles between two positions.</summary>
        static double Miles (double lat1, double lon1, double lat2, double lon2)
        {
            const double radius = 3958.8;
            double rad (double d) => d * Math.PI / 180;
            var dLat = rad (lat2 - lat1);
            var dLon = rad (lon2 - lon1);
            var a = Math.Sin (dLat / 2) * Math.Sin (dLat / 2) + Math.Cos (rad (lat1)) * Math.Cos (rad (lat2)) * Math.Sin (dLon / 2) * Math.Sin (dLon / 2);
            return radius * 2 * Math.Atan2 (Math.Sqrt (a), Math.Sqrt (1 - a));
        }

        static string Iso (DateTime time) => time.ToString ("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
    }
}
