// The course app stand-in's course play: the data file's courses and holes with their GPS data
// (/applications/12/courses on api.booking.example), and scoring.example's GPS users, golf
// friends and rounds, kept as the app sends them, with a user's statistics (putts, fairways,
// greens in regulation) computed from their scored rounds.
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
        static readonly ConcurrentDictionary<string, JsonObject> gpsUsers = new ConcurrentDictionary<string, JsonObject> ();
        static readonly List<JsonObject> rounds = new List<JsonObject> ();
        static readonly List<JsonObject> friends = new List<JsonObject> ();
        static int nextScoringId = 5001;

        static IEnumerable<(JsonNode Facility, JsonNode Course)> Courses =>
            Facilities.SelectMany (f => f ["courses"].AsArray ().Select (c => (f, c)));

        /// <summary>Whether the round is of the user that the query's filter names ("userId:eq:ID"); all are, with no filter.</summary>
        static bool Owned (JsonObject round, HttpContext context)
        {
            const string prefix = "userId:eq:";
            var filter = (string) context.Request.Query ["filter"];
            return filter == null || !filter.StartsWith (prefix) || round ["userId"]?.ToString () == filter.Substring (prefix.Length);
        }

        static void MapCoursePlay (WebApplication app)
        {
            var api = Hosts.For (app, Hosts.Booking);
            api.MapGet ("/applications/{app:int}/courses", (HttpContext context) => {
                var lat = (double?) DecimalQuery (context, "latitude") ?? 0;
                var lon = (double?) DecimalQuery (context, "longitude") ?? 0;
                var miles = (double?) DecimalQuery (context, "distance") is double d && d > 0 ? d : 25;
                var kilometres = IntQuery (context, "unit") == 2;
                var found = Courses.Select (x => (x.Facility, x.Course, Miles: Miles (lat, lon, (double) x.Facility ["latitude"], (double) x.Facility ["longitude"])))
                    .Where (x => x.Miles <= (kilometres ? miles / 1.609344 : miles)).OrderBy (x => x.Miles).ToList ();
                var perPage = 20;
                var page = Math.Max (1, IntQuery (context, "page") ?? 1);
                return Json (new JsonObject {
                    ["Items"] = Nodes (found.Skip ((page - 1) * perPage).Take (perPage).Select (x => (JsonNode) new JsonObject {
                        ["Data"] = CourseJson (x.Facility, x.Course), ["Score"] = 1,
                        ["Distance"] = Math.Round (kilometres ? x.Miles * 1.609344 : x.Miles, 1), ["DistanceUnit"] = kilometres ? 2 : 1 })),
                    ["Paging"] = new JsonObject { ["Offset"] = (page - 1) * perPage, ["Page"] = page, ["RecordsPerPage"] = perPage },
                    ["TotalPages"] = (found.Count + perPage - 1) / perPage, ["TotalRecords"] = found.Count
                });
            });
            api.MapGet ("/applications/{app:int}/courses/{course:int}", (int course) => {
                var found = Courses.FirstOrDefault (x => (int) x.Course ["id"] == course);
                return found.Course == null ? Results.NotFound () : Json (CourseJson (found.Facility, found.Course));
            });
            api.MapGet ("/applications/{app:int}/courses/{course:int}/holes", (int course) => {
                var found = Courses.FirstOrDefault (x => (int) x.Course ["id"] == course);
                return found.Course == null ? Results.NotFound () : Json (Nodes (found.Course ["holes"].AsArray ().Select (HoleJson)));
            });

            var scoring = Hosts.For (app, Hosts.Scoring);
            scoring.MapPost ("/v1.1/users", async (HttpContext context) => {
                var user = (JsonObject) await Social.Body (context);
                var key = (string) Member (user, "cyleRaUserId");
                if (string.IsNullOrEmpty (key))
                    return Results.BadRequest (new { message = "cyleRaUserId is required." });
                lock (gate) {
                    var kept = gpsUsers.GetOrAdd (key, _ => new JsonObject { ["id"] = nextScoringId++, ["cyleRaUserId"] = key });
                    foreach (var field in user.Where (f => f.Key != "id" && f.Key != "cyleRaUserId").ToList ())
                        kept [field.Key] = field.Value?.DeepClone ();
                }
                return Results.Ok ();
            });
            scoring.MapGet ("/v1.1/users/{key}", (string key) => {
                if (!gpsUsers.TryGetValue (key, out var user))
                    return Results.NotFound ();
                lock (gate) {
                    var json = (JsonObject) user.DeepClone ();
                    foreach (var stat in Stats ((int) user ["id"]))
                        json [stat.Key] = stat.Value;
                    return Json (json);
                }
            });
            scoring.MapGet ("/v1.1/rounds", (HttpContext context) => {
                lock (gate) {
                    var list = rounds.AsEnumerable ().Reverse ().Where (r => Owned (r, context)).ToList ();
                    var page = list.Skip (IntQuery (context, "offset") ?? 0).Take (IntQuery (context, "limit") is int l && l > 0 ? l : list.Count);
                    return Json (new JsonObject { ["data"] = Nodes (page.Select (r => r.DeepClone ())), ["total"] = list.Count });
                }
            });
            scoring.MapGet ("/v1.1/rounds/{id:int}", (int id) => {
                lock (gate) {
                    var round = rounds.FirstOrDefault (r => (int) r ["id"] == id);
                    return round == null ? Results.NotFound () : Json (round.DeepClone ());
                }
            });
            scoring.MapPost ("/v1.1/rounds", async (HttpContext context) => {
                var round = (JsonObject) await Social.Body (context);
                lock (gate) {
                    var id = (int?) round ["id"] ?? 0;
                    // A round sent again with its id replaces the kept one (its scores so far).
                    rounds.RemoveAll (r => id > 0 && (int) r ["id"] == id);
                    round ["id"] = id > 0 ? id : nextScoringId++;
                    rounds.Add (round);
                }
                var golfer = Social.ByCustomerId (gpsUsers.Values.FirstOrDefault (u => (int) u ["id"] == (int?) round ["userId"])? ["cyleRaUserId"]?.ToString () ?? "");
                var own = round ["holeSummaries"]?.AsArray ().Where (h => h ["friendId"] == null).ToList ();
                if (golfer != null && own?.Count > 0)
                    Social.ScoreActivity (golfer, "gps:" + round ["id"], null, own.Sum (h => (int?) h ["score"] ?? 0));
                return Json (round.DeepClone ());
            });
            scoring.MapDelete ("/v1.1/rounds/{id:int}", (int id) => {
                lock (gate)
                    return rounds.RemoveAll (r => (int) r ["id"] == id) > 0 ? Results.Ok () : Results.NotFound ();
            });
            // Statistics (/dataAnalysis) over the filter's user's kept rounds of the round type asked (0 eighteen holes, 1 nine);
            // a saved round carries no date, and the server keeps rounds for its life, so each is counted in this year's entry.
            scoring.MapGet ("/v1.1/dataAnalysis/", (HttpContext context) => {
                var rounds = Analysed (context);
                var holes = rounds.SelectMany (r => r).ToList ();
                return Json (new JsonObject {
                    ["overallSummary"] = new JsonObject {
                        ["scoringSummary"] = new JsonObject {
                            ["averageScore"] = Average (rounds.Select (r => (double) Total (r))),
                            ["eaglePercentage"] = Share (holes, h => ToPar (h) <= -2), ["birdiePercentage"] = Share (holes, h => ToPar (h) == -1), ["parPercentage"] = Share (holes, h => ToPar (h) == 0),
                            ["bogeyPercentage"] = Share (holes, h => ToPar (h) == 1), ["doubleBogeyPercentage"] = Share (holes, h => ToPar (h) == 2), ["tripleBogeyPercentage"] = Share (holes, h => ToPar (h) >= 3),
                        },
                        ["strokeSummary"] = new JsonObject {
                            ["par3Average"] = Average (holes.Where (h => (int) h ["par"] == 3).Select (h => (double) (int) h ["score"])),
                            ["par4Average"] = Average (holes.Where (h => (int) h ["par"] == 4).Select (h => (double) (int) h ["score"])),
                            ["par5Average"] = Average (holes.Where (h => (int) h ["par"] == 5).Select (h => (double) (int) h ["score"])),
                            ["front9Average"] = NineAverage (rounds, true),
                            ["back9Average"] = NineAverage (rounds, false),
                        },
                    },
                });
            });
            scoring.MapGet ("/v1.1/dataAnalysis/scoring", (HttpContext context) => Json (Yearly (context, (rounds, holes) => new JsonObject {
                ["average"] = Average (rounds.Select (r => (double) Total (r))), ["low"] = rounds.Min (Total), ["high"] = rounds.Max (Total),
            })));
            scoring.MapGet ("/v1.1/dataAnalysis/fairwayaccuracy", (HttpContext context) => Json (Yearly (context, (rounds, holes) => {
                var drives = holes.Where (h => (int) h ["par"] > 3 && h ["fairway"] != null).ToList ();
                return new JsonObject (new [] { "Short", "Left", "Hit", "Right", "Long" }.Select (f =>
                    new KeyValuePair<string, JsonNode> (f.ToLowerInvariant () + "Percentage", Share (drives, h => (string) h ["fairway"] == f))));
            })));
            scoring.MapGet ("/v1.1/dataAnalysis/green", (HttpContext context) => Json (Yearly (context, (rounds, holes) => {
                var putted = holes.Where (h => h ["putts"] != null).ToList ();
                bool regulation (JsonNode h) => (int) h ["score"] - (int) h ["putts"] <= (int) h ["par"] - 2;
                return new JsonObject {
                    ["puttingAveragePerRound"] = Average (rounds.Select (r => (double) r.Sum (h => (int?) h ["putts"] ?? 0))), ["puttingAveragePerHole"] = Average (putted.Select (h => (double) (int) h ["putts"])),
                    ["girAverage"] = Share (putted, regulation), ["numberOfGreensInRegulation"] = putted.Count (regulation),
                    ["numberOfParSaves"] = putted.Count (h => !regulation (h) && ToPar (h) <= 0), ["numberOfHoleSummaries"] = putted.Count,
                };
            })));
            scoring.MapGet ("/v1.1/dataAnalysis/hazard", (HttpContext context) => Json (Yearly (context, (rounds, holes) => {
                double penalties (int par) => Average (holes.Where (h => (int) h ["par"] == par).Select (h => (double) ((int?) h ["penalties"] ?? 0)));
                var bunkered = holes.Where (h => (int?) h ["bunkers"] > 0).ToList ();
                return new JsonObject {
                    ["penaltiesAveragePerRound"] = Average (rounds.Select (r => (double) r.Sum (h => (int?) h ["penalties"] ?? 0))), ["penaltiesAveragePar3Holes"] = penalties (3),
                    ["penaltiesAveragePar4Holes"] = penalties (4), ["penaltiesAveragePar5Holes"] = penalties (5), ["bunkersAverage"] = Average (rounds.Select (r => (double) r.Sum (h => (int?) h ["bunkers"] ?? 0))),
                    ["numberOfSandSaves"] = bunkered.Count (h => ToPar (h) <= 0), ["numberOfHazardSummaries"] = bunkered.Count,
                };
            })));
            scoring.MapGet ("/v1.1/friends", () => {
                lock (gate)
                    return Json (new JsonObject { ["data"] = Nodes (friends.Select (f => f.DeepClone ())), ["total"] = friends.Count });
            });
            scoring.MapPost ("/v1.1/friends", async (HttpContext context) => {
                var friend = (JsonObject) await Social.Body (context);
                lock (gate) {
                    friend ["id"] = nextScoringId++;
                    friends.Add (friend);
                    return Json (friend.DeepClone ());
                }
            });
            scoring.MapPut ("/v1.1/friends/{id:int}", async (int id, HttpContext context) => {
                var friend = (JsonObject) await Social.Body (context);
                lock (gate) {
                    var index = friends.FindIndex (f => (int) f ["id"] == id);
                    if (index < 0)
                        return Results.NotFound ();
                    friend ["id"] = id;
                    friends [index] = friend;
                    return Json (friend.DeepClone ());
                }
            });
            scoring.MapDelete ("/v1.1/friends/{id:int}", (int id) => {
                lock (gate)
                    return friends.RemoveAll (f => (int) f ["id"] == id) > 0 ? Results.Ok () : Results.NotFound ();
            });
        }

        /// <summary>
        /// The user's own scored holes of each kept round that the filter ("userId:eq:ID") and round type ask for
        /// (0: rounds of more than nine holes, 1: of nine or fewer).
        /// </summary>
        static List<List<JsonNode>> Analysed (HttpContext context)
        {
            var nine = IntQuery (context, "roundType") == 1;
            lock (gate)
                return rounds.Where (r => Owned (r, context)).Select (r => r ["holeSummaries"]?.AsArray ().Where (h => h ["friendId"] == null && (int?) h ["score"] > 0).ToList ())
                    .Where (h => h?.Count > 0 && h.Count <= 9 == nine).Select (h => h.Select (x => x.DeepClone ()).ToList ()).ToList ();
        }

        /// <summary>A statistic over the rounds asked (and their holes), as one entry a year; none with no round.</summary>
        static JsonObject Yearly (HttpContext context, Func<List<List<JsonNode>>, List<JsonNode>, JsonObject> statistic)
        {
            var mine = Analysed (context);
            if (mine.Count == 0)
                return new JsonObject { ["data"] = new JsonArray () };
            var entry = statistic (mine, mine.SelectMany (r => r).ToList ());
            entry ["year"] = DateTime.UtcNow.Year;
            entry ["numberOfRounds"] = mine.Count;
            return new JsonObject { ["data"] = new JsonArray (entry) };
        }

        /// <summary>A round's strokes.</summary>
        static int Total (List<JsonNode> round) => round.Sum (h => (int) h ["score"]);

        /// <summary>The average strokes over the front (or back) nine, of the rounds that played it.</summary>
        static double NineAverage (List<List<JsonNode>> rounds, bool front) =>
            Average (rounds.Select (r => r.Where (h => (int) h ["holeNumber"] <= 9 == front).ToList ()).Where (n => n.Count > 0).Select (n => (double) Total (n)));

        static int ToPar (JsonNode hole) => (int) hole ["score"] - (int) hole ["par"];

        static double Average (IEnumerable<double> values) => values.Any () ? Math.Round (values.Average (), 2) : 0;

        /// <summary>The percentage of the holes that match.</summary>
        static double Share (List<JsonNode> holes, Func<JsonNode, bool> which) => holes.Count == 0 ? 0 : Math.Round (100.0 * holes.Count (which) / holes.Count, 1);

        /// <summary>A user's statistics over their kept rounds' own holes: putts per round, fairways hit and greens in regulation (percent).</summary>
        static Dictionary<string, JsonNode> Stats (int userId)
        {
            var holes = rounds.Where (r => (int?) r ["userId"] == userId || r ["userId"] == null)
                .Select (r => r ["holeSummaries"]?.AsArray ().Where (h => h ["friendId"] == null && (int?) h ["score"] > 0).ToList () ?? new List<JsonNode> ())
                .Where (h => h.Count > 0).ToList ();
            if (holes.Count == 0)
                return new Dictionary<string, JsonNode> ();
            var all = holes.SelectMany (h => h).ToList ();
            var drives = all.Where (h => (int) h ["par"] > 3 && h ["fairway"] != null).ToList ();
            var regulation = all.Where (h => h ["putts"] != null).ToList ();
            return new Dictionary<string, JsonNode> {
                ["putts"] = Math.Round (holes.Average (h => h.Sum (x => (int?) x ["putts"] ?? 0)), 1),
                ["fairway"] = drives.Count == 0 ? null : Math.Round (100.0 * drives.Count (h => (string) h ["fairway"] == "Hit") / drives.Count, 1),
                ["gir"] = regulation.Count == 0 ? null : Math.Round (100.0 * regulation.Count (h => (int) h ["score"] - (int) h ["putts"] <= (int) h ["par"] - 2) / regulation.Count, 1)
            };
        }

        static JsonObject CourseJson (JsonNode f, JsonNode c)
        {
            var holes = c ["holes"].AsArray ();
            int par (int from, int to) => holes.Where (h => (int) h ["number"] >= from && (int) h ["number"] <= to).Sum (h => (int) h ["par"]);
            int yards (int from, int to) => holes.Where (h => (int) h ["number"] >= from && (int) h ["number"] <= to).Sum (h => (int) h ["yards"]);
            var handicaps = Nodes (holes.Select (h => (JsonNode) new JsonObject { ["HoleNumber"] = (int) h ["number"], ["Par"] = (int) h ["par"], ["Handicap"] = (int) h ["handicap"] }));
            var address = f ["address"];
            return new JsonObject {
                ["CourseId"] = (int) c ["id"], ["CourseName"] = (string) c ["name"], ["FacilityName"] = (string) f ["name"], ["DisplayName"] = (string) c ["name"],
                ["NumberOfHoles"] = holes.Count, ["IsCourseOpen"] = true, ["Timezone"] = "America/Denver",
                ["Address"] = new JsonObject { ["Line1"] = (string) address ["line1"], ["City"] = (string) address ["city"], ["StateProvinceCode"] = (string) address ["stateCode"],
                    ["PostalCode"] = (string) address ["postalCode"], ["Country"] = (string) address ["country"] },
                ["GeoCoordinate"] = new JsonObject { ["Lat"] = (double) f ["latitude"], ["Lon"] = (double) f ["longitude"] },
                ["MaleParFrontNine"] = par (1, 9), ["MaleParBackNine"] = par (10, 18), ["FemaleParFrontNine"] = par (1, 9), ["FemaleParBackNine"] = par (10, 18),
                ["CyleRaFacilityId"] = (int) f ["id"], ["IsCompeteEnabled"] = false, ["IsChallengeEnabled"] = false, ["HasMultiplePars"] = false,
                ["MaleHoleHandicaps"] = handicaps, ["FemaleHoleHandicaps"] = handicaps.DeepClone (),
                ["TeeMarkers"] = new JsonArray (new JsonObject {
                    ["Name"] = "White", ["FrontNineDistanceYards"] = yards (1, 9), ["BackNineDistanceYards"] = yards (10, 18),
                    ["HoleDistanceYards"] = new JsonObject (holes.Select (h => new KeyValuePair<string, JsonNode> (((int) h ["number"]).ToString (), (int) h ["yards"]))),
                    ["Ratings"] = new JsonArray (new JsonObject {
                        ["Slope"] = (int) c ["slope"], ["Rating"] = (double) c ["rating"], ["TotalDistanceYards"] = (int) c ["yardage"],
                        ["HoleRange"] = holes.Count > 9 ? 3 : 1, ["Gender"] = 1 })
                })
            };
        }

        /// <summary>A hole's GPS points: its tee, the green's front, centre and back along the line from the tee, and the fairway's middle.</summary>
        static JsonNode HoleJson (JsonNode h)
        {
            var tee = (Lat: (double) h ["tee"] [0], Lng: (double) h ["tee"] [1]);
            var green = (Lat: (double) h ["green"] [0], Lng: (double) h ["green"] [1]);
            var length = Miles (tee.Lat, tee.Lng, green.Lat, green.Lng) * 1760;
            JsonObject along (double yards) {
                var t = length == 0 ? 1 : yards / length;
                return new JsonObject { ["Lat"] = tee.Lat + (green.Lat - tee.Lat) * t, ["Lng"] = tee.Lng + (green.Lng - tee.Lng) * t };
            }
            return new JsonObject {
                ["HoleNumber"] = (int) h ["number"], ["TeeDefault"] = along (0), ["GreenCenter"] = along (length),
                ["GreenFront"] = along (length - 12), ["GreenBack"] = along (length + 12),
                ["FairwayCenter"] = (int) h ["par"] > 3 ? along (length * 0.6) : null,
                ["Features"] = new JsonArray ()
            };
        }
    }
}
