// Stand-in for the Compete app's routes on api.booking.example (courses, /api/v2/scoring, /api/v2/compete, /api/v2/invite, handicap, product subscriptions): their routes, kept state and data file.
// Handicap (/api/v2/gpa) is a plain stand-in: no handicap service is reached; a golfer id asked for
// is linked to the caller at once, its handicap index is the data file's, and posted scores are kept.
// The wager-pool account (/api/v2/customer/wkw) is never linked; no product is subscribed (unpaid).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static partial class Compete
    {
        static readonly Dictionary<string, string> golferIds = new Dictionary<string, string> (StringComparer.OrdinalIgnoreCase);
        static readonly List<(string email, int playerRoundId, int scoreType)> postedScores = new List<(string, int, int)> ();

        public static void Map (WebApplication app)
        {
            var booking = Hosts.For (app, Hosts.Booking);
            MapCourses (booking);
            MapRounds (booking);
            MapCompetitions (booking);
            MapInvites (booking);
            MapSideGames (booking);
            MapOutings (booking);

            booking.MapGet ("/api/v2/gpa/golfers/access", (HttpContext context) => {
                var caller = Social.Caller (context);
                var golferId = LinkedGolfer (caller);
                return Social.Ok (golferId == null ? null : new JsonObject { ["Id"] = golferId, ["GolferId"] = golferId, ["AccessStatus"] = 3, ["Gender"] = caller.Gender });
            });
            booking.MapPost ("/api/v2/gpa/golfers/{golferId}/access", (string golferId, HttpContext context) => {
                var caller = Social.Caller (context);
                if (caller == null)
                    return Social.Fail ("Sign in first.", 401);
                lock (Social.Lock)
                    golferIds [caller.Email] = golferId;
                return Social.Ok ();
            });
            booking.MapGet ("/api/v2/gpa/golfers/{golferId}", (string golferId) => {
                var golfer = Social.Everyone ().FirstOrDefault (p => LinkedGolfer (p) == golferId);
                if (golfer == null)
                    return Social.Fail ("No golfer with this id is linked.", 404);
                var index = HandicapIndex;
                return Social.Ok (new JsonObject {
                    ["GolferId"] = golferId, ["FirstName"] = golfer.FirstName, ["LastName"] = golfer.LastName, ["HandicapIndexValue"] = index, ["HandicapIndexDisplay"] = index.ToString ("0.0"),
                    ["LowHandicapIndexValue"] = index, ["LowHandicapIndexDisplay"] = index.ToString ("0.0"), ["GolferStatus"] = 1, ["Gender"] = golfer.Gender, ["Country"] = "US",
                    ["LinkedCompeteCustomers"] = new JsonArray (),
                });
            });
            booking.MapGet ("/api/v2/gpa/golfers/{golferId}/handicapHistory", (string golferId) => Social.Ok (new JsonObject {
                ["HandicapRevisions"] = new JsonArray (new JsonObject {
                    ["Id"] = "1", ["GolferId"] = golferId, ["RevDate"] = DateTime.UtcNow.Date, ["Display"] = HandicapIndex.ToString ("0.0"), ["Value"] = HandicapIndex.ToString ("0.0"),
                    ["LowHIDisplay"] = HandicapIndex.ToString ("0.0"), ["LowHI"] = HandicapIndex.ToString ("0.0"), ["Hidden"] = false,
                }),
            }));
            booking.MapPost ("/api/v2/gpa/golfers/scores/holeByHole", (HttpContext context) => {
                var caller = Social.Caller (context);
                var round = RoundById (Social.Query (context, "playerRoundId", 0));
                if (LinkedGolfer (caller) == null)
                    return Social.Fail ("Link a handicap first.");
                if (round == null || round.Player != caller || !round.Finalized)
                    return Social.Fail ("Only a finalized round of yours can be posted.");
                lock (Social.Lock)
                    postedScores.Add ((caller.Email, round.Id, Social.Query (context, "scoreType", 0)));
                return Social.Ok (new JsonObject { ["EstimatedHandicap"] = HandicapIndex, ["EstimatedHandicapDisplay"] = HandicapIndex.ToString ("0.0") });
            });
            booking.MapGet ("/api/v2/customer/wkw", () => Social.Ok ());
            booking.MapGet ("/rest/channel/{channel}/customers/{email}/product-subscriptions", () => Results.Json (new JsonArray ()));
        }

        /// <summary>The handicap index a linked golfer has (the data file's).</summary>
        public static double HandicapIndex => (double) data ["handicapIndex"];

        public static string LinkedGolfer (Social.Person person)
        {
            lock (Social.Lock)
                return person != null && golferIds.TryGetValue (person.Email, out var id) ? id : null;
        }
    }
}
