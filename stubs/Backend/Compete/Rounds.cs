// Stand-in for the scoring service's player rounds (/api/v2/scoring/playerRounds, sharedScorecards,
// golfOutings, stats): rounds are kept as the app creates them, with the hole scores it sends; net
// strokes, stableford points, totals, to-par and the stats summary are computed from those scores,
// the course's par and hole handicaps and the golfer's playing handicap.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Backend
{
    public static partial class Compete
    {
        public class Round
        {
            public int Id, CourseId, HandicapPercentage = 100, RoundType, StartingHole = 1, Gender = 1;
            public int? ParentId, SharedScorecardId, TeeGroupId, OutingId;
            public Social.Person Creator, Player;
            public string DisplayName, Email, TeeMarker, Notes;
            public float? Handicap;
            public DateTime TeeTime = DateTime.UtcNow, Created = DateTime.UtcNow;
            public bool Finalized, Deleted, Accepted;
            public readonly Dictionary<int, JsonObject> Scores = new Dictionary<int, JsonObject> ();
            public readonly List<(int competitionId, int divisionId, int roundId)> Competitions = new List<(int, int, int)> ();

            public JsonObject Course => CourseData (CourseId);

            /// <summary>The course's holes this round plays: the front or back nine, or all.</summary>
            public List<JsonObject> Holes => Compete.Holes (Course).Where (h => RoundType == 1 ? (int) h ["HoleNumber"] <= 9 : RoundType == 2 ? (int) h ["HoleNumber"] > 9 : true).ToList ();

            public JsonObject Tee => ((JsonArray) Course ["Tees"]).Cast<JsonObject> ().FirstOrDefault (t => string.Equals ((string) t ["Name"], TeeMarker, StringComparison.OrdinalIgnoreCase))
                ?? (JsonObject) ((JsonArray) Course ["Tees"]) [0];

            public float HandicapIndex => Handicap ?? (LinkedGolfer (Player) != null ? (float) (double) data ["handicapIndex"] : 0);

            /// <summary>Course handicap (index x slope / 113 + rating - par), by the round's share of the course and its percentage.</summary>
            public int PlayingHandicap {
                get {
                    var share = (double) Holes.Count / Compete.Holes (Course).Count ();
                    var courseHandicap = HandicapIndex * (double) Tee ["Slope"] / 113 + ((double) Tee ["Rating"] - Compete.Holes (Course).Sum (h => (int) h ["Par"]));
                    return (int) Math.Round (courseHandicap * share * HandicapPercentage / 100);
                }
            }

            /// <summary>
            /// The handicap strokes a hole gets: the playing handicap spread by the holes' handicap order, hardest first;
            /// a plus handicap gives strokes back (negative), easiest holes first.
            /// </summary>
            public int Strokes (JsonObject hole)
            {
                var holes = Holes;
                var rank = holes.Count (h => (int) h ["Handicap"] < (int) hole ["Handicap"] || ((int) h ["Handicap"] == (int) hole ["Handicap"] && (int) h ["HoleNumber"] < (int) hole ["HoleNumber"])) + 1;
                var playing = PlayingHandicap;
                var spread = Math.Abs (playing) % holes.Count;
                return Math.Sign (playing) * (Math.Abs (playing) / holes.Count + ((playing > 0 ? rank <= spread : rank > holes.Count - spread) ? 1 : 0));
            }

            public List<JsonObject> Scored => Holes.Where (h => Gross (h) > 0).ToList ();

            public int Gross (JsonObject hole) => Scores.TryGetValue ((int) hole ["HoleNumber"], out var s) && s ["GrossStrokes"] is JsonValue v ? (int) v : 0;

            public int Net (JsonObject hole) => Gross (hole) - Strokes (hole);

            public int Points (JsonObject hole) => Math.Max (0, 2 + (int) hole ["Par"] - Net (hole));
        }

        static readonly List<Round> rounds = new List<Round> ();
        static int nextRoundId = 5000;

        public static Round RoundById (int id)
        {
            lock (Social.Lock)
                return rounds.FirstOrDefault (r => r.Id == id && !r.Deleted);
        }

        static void MapRounds (RouteGroupBuilder booking)
        {
            const string path = "/api/v2/scoring/playerRounds";
            booking.MapPost (path, async (HttpContext context) => {
                var caller = Social.Caller (context);
                if (caller == null)
                    return Social.Fail ("Sign in first.", 401);
                var request = await Social.Body (context);
                if (CourseData ((int?) request ["GolfCourseId"] ?? 0) == null)
                    return Social.Fail ("No such golf course.");
                var round = NewRound (caller, caller, request);
                round.Accepted = true;
                round.SharedScorecardId = round.Id;
                SetScores (round, request ["HoleScores"] as JsonArray, caller);
                foreach (var guest in (request ["GuestRoundRequests"] as JsonArray ?? new JsonArray ()))
                    AddGuest (round, caller, guest);
                return Social.Ok (RoundJson (round));
            });
            booking.MapPost (path + "/{id:int}/guestRounds", async (int id, HttpContext context) => {
                var caller = Social.Caller (context);
                if (RoundById (id) is not Round parent)
                    return Social.Fail ("No such round.", 404);
                return Social.Ok (RoundJson (AddGuest (parent, caller, await Social.Body (context))));
            });
            booking.MapGet (path, (HttpContext context) => {
                var caller = Social.Caller (context);
                var finalizedOnly = context.Request.Query ["finalizedOnly"] == "true";
                List<Round> mine;
                lock (Social.Lock)
                    mine = rounds.Where (r => !r.Deleted && r.Player == caller && caller != null && (r.Accepted || r.Creator == caller) && (!finalizedOnly || r.Finalized)).OrderByDescending (r => r.TeeTime).ToList ();
                return Social.Ok (Social.Page (mine.Select (r => (JsonNode) RoundJson (r)), Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 10)));
            });
            booking.MapGet (path + "/{id:int}", (int id) => RoundById (id) is Round round ? Social.Ok (RoundJson (round)) : Social.Fail ("No such round.", 404));
            booking.MapPatch (path + "/{id:int}", async (int id, HttpContext context) => {
                if (RoundById (id) is not Round round)
                    return Social.Fail ("No such round.", 404);
                var request = await Social.Body (context);
                lock (Social.Lock) {
                    round.DisplayName = (string) request ["DisplayName"] ?? round.DisplayName;
                    round.TeeMarker = (string) request ["TeeMarker"] ?? round.TeeMarker;
                    round.TeeTime = (DateTime?) request ["TeeTimeUtc"] ?? round.TeeTime;
                    round.HandicapPercentage = (int?) request ["HandicapPercentage"] ?? round.HandicapPercentage;
                    round.Handicap = (float?) request ["PlayerHandicap"] ?? round.Handicap;
                    round.Notes = (string) request ["Notes"] ?? round.Notes;
                    round.Gender = (int?) request ["Gender"] ?? round.Gender;
                    round.Email = (string) request ["PlayerEmailAddress"] ?? round.Email;
                    round.RoundType = (int?) request ["RoundTypeId"] ?? round.RoundType;
                    round.StartingHole = (int?) request ["StartingHole"] is int start && start > 0 ? start : round.StartingHole;
                }
                return Social.Ok (RoundJson (round));
            });
            booking.MapPut (path + "/{id:int}/holes", async (int id, HttpContext context) => {
                if (RoundById (id) is not Round round)
                    return Social.Fail ("No such round.", 404);
                if (round.Finalized)
                    return Social.Fail ("This round is finalized.");
                SetScores (round, (await Social.Body (context)) ["HoleScores"] as JsonArray, Social.Caller (context));
                return Social.Ok (RoundJson (round));
            });
            booking.MapPut (path + "/{id:int}/holes/resetScore", async (int id, HttpContext context) => {
                if (RoundById (id) is not Round round)
                    return Social.Fail ("No such round.", 404);
                foreach (var hole in (await Social.Body (context)) ["Holes"] as JsonArray ?? new JsonArray ())
                    lock (Social.Lock)
                        round.Scores.Remove ((int) hole);
                return Social.Ok (RoundJson (round));
            });
            booking.MapPost (path + "/{id:int}/finalize", (int id) => {
                if (RoundById (id) is not Round round)
                    return Social.Fail ("No such round.", 404);
                if (round.Scored.Count == 0)
                    return Social.Fail ("Score at least one hole before finalizing the round.");
                round.Finalized = true;
                if (round.Player != null)
                    Social.ScoreActivity (round.Player, "compete:" + round.Id, (string) round.Course ["FacilityName"], round.Scored.Sum (round.Gross));
                return Social.Ok (RoundJson (round));
            });
            booking.MapPut (path + "/{id:int}/accept", (int id) => Change (id, r => r.Accepted = true));
            booking.MapDelete (path + "/{id:int}/reject", (int id) => Change (id, r => r.Deleted = true));
            booking.MapDelete (path + "/{id:int}/delete", (int id) => Change (id, r => r.Deleted = true));
            booking.MapPut (path + "/{id:int}/teeGroup", async (int id, HttpContext context) => {
                var group = (int?) (await Social.Body (context)) ["TeeGroupId"];
                return Change (id, r => r.TeeGroupId = group);
            });
            booking.MapGet ("/api/v2/scoring/sharedScorecards/{id:int}", (int id) => {
                var group = Group (id);
                if (group.Count == 0)
                    return Social.Fail ("No such scorecard.", 404);
                var owner = group.First ();
                return Social.Ok (new JsonObject {
                    ["SharedScorecardId"] = id, ["CreatedByCustomer"] = Social.Customer (owner.Creator), ["CreatedOnUtc"] = owner.Created,
                    ["GolfCourse"] = Course (owner.Course), ["HandicapPercentage"] = owner.HandicapPercentage,
                    ["PlayerRounds"] = new JsonArray (group.Select (r => (JsonNode) RoundJson (r)).ToArray ()),
                    ["SideGameIds"] = new JsonArray (SideGamesOf (id).Select (g => (JsonNode) g).ToArray ()),
                });
            });
            booking.MapDelete ("/api/v2/scoring/sharedScorecards/{id:int}/rounds/{roundId:int}", (int id, int roundId) => Change (roundId, r => r.Deleted = true));
            booking.MapGet (path + "/stats/summary", (HttpContext context) => Social.Ok (Stats (Social.Caller (context), Social.Query (context, "numberOfHoles", 18))));
        }

        static IResult Change (int id, Action<Round> change)
        {
            if (RoundById (id) is not Round round)
                return Social.Fail ("No such round.", 404);
            lock (Social.Lock)
                change (round);
            return Social.Ok ();
        }

        /// <summary>The rounds of one shared scorecard, the creator's first.</summary>
        public static List<Round> Group (int sharedScorecardId)
        {
            lock (Social.Lock)
                return rounds.Where (r => r.SharedScorecardId == sharedScorecardId && !r.Deleted).OrderBy (r => r.ParentId ?? 0).ToList ();
        }

        static Round NewRound (Social.Person creator, Social.Person player, JsonNode request)
        {
            var round = new Round {
                CourseId = (int?) request ["GolfCourseId"] ?? 0, Creator = creator, Player = player, TeeMarker = (string) request ["TeeMarker"],
                TeeGroupId = (int?) request ["TeeGroupId"], Handicap = (float?) request ["PlayerHandicapOverride"],
                TeeTime = (DateTime?) request ["TeeTimeUtc"] ?? DateTime.UtcNow, HandicapPercentage = (int?) request ["HandicapPercentage"] is int p && p > 0 ? p : 100,
                RoundType = (int?) request ["RoundTypeId"] ?? 0, StartingHole = (int?) request ["StartingHole"] is int s && s > 0 ? s : 1,
            };
            if (CourseData (round.CourseId) is JsonObject course && (int) course ["NumberOfHoles"] == 9)
                round.RoundType = 1;
            lock (Social.Lock) {
                round.Id = ++nextRoundId;
                rounds.Add (round);
            }
            return round;
        }

        /// <summary>A guest's round on the same scorecard: a friend's (theirs to accept) or a named golfer's.</summary>
        static Round AddGuest (Round parent, Social.Person creator, JsonNode guest)
        {
            var friend = (string) guest ["FriendCustomerId"] is string id ? Social.ByCustomerId (id) : null;
            if (friend == null && (string) guest ["EmailAddress"] is string email && !string.IsNullOrEmpty (email))
                friend = Social.Everyone ().FirstOrDefault (p => string.Equals (p.Email, email, StringComparison.OrdinalIgnoreCase));
            var request = new JsonObject {
                ["GolfCourseId"] = parent.CourseId, ["TeeMarker"] = (string) guest ["TeeMarker"] ?? parent.TeeMarker, ["TeeTimeUtc"] = parent.TeeTime,
                ["HandicapPercentage"] = parent.HandicapPercentage, ["RoundTypeId"] = parent.RoundType, ["StartingHole"] = parent.StartingHole,
                ["PlayerHandicapOverride"] = guest ["PlayerHandicap"]?.DeepClone (),
            };
            var round = NewRound (creator, friend, request);
            round.ParentId = parent.Id;
            round.SharedScorecardId = parent.SharedScorecardId ?? parent.Id;
            round.DisplayName = (string) guest ["DisplayName"];
            round.Email = (string) guest ["EmailAddress"];
            round.Gender = (int?) guest ["Gender"] ?? 1;
            round.Accepted = friend == null;
            if (friend != null && guest ["SendFriendRequestIfNotFriends"] is JsonValue send && (bool) send && !Social.AreFriends (creator, friend))
                Social.SendOrAccept (creator, friend);
            return round;
        }

        static void SetScores (Round round, JsonArray holes, Social.Person by)
        {
            lock (Social.Lock)
                foreach (var hole in holes ?? new JsonArray ()) {
                    var number = (int) hole ["HoleNumber"];
                    if (!round.Holes.Any (h => (int) h ["HoleNumber"] == number))
                        continue;
                    var score = (JsonObject) hole.DeepClone ();
                    score ["CreatedOnUtc"] = round.Scores.TryGetValue (number, out var before) ? before ["CreatedOnUtc"]?.DeepClone () : DateTime.UtcNow;
                    score ["ModifiedOnUtc"] = DateTime.UtcNow;
                    score ["ModifiedByCustomer"] = by?.CustomerId.ToString ();
                    round.Scores [number] = score;
                }
        }

        public static JsonObject HoleJson (Round round, JsonObject hole)
        {
            var number = (int) hole ["HoleNumber"];
            round.Scores.TryGetValue (number, out var score);
            var gross = round.Gross (hole);
            var json = new JsonObject {
                ["HoleNumber"] = number, ["HoleHandicap"] = (int) hole ["Handicap"], ["Par"] = (int) hole ["Par"], ["GrossStrokes"] = gross,
                ["Status"] = gross > 0 ? 2 : 1, ["StrokeAdjustment"] = round.Strokes (hole), ["DistanceToHoleYards"] = (int?) hole ["Yards"] [(string) round.Tee ["Name"]] ?? 0,
                ["PenaltyStrokes"] = 0, ["GreenInRegulation"] = false, ["GreenSideBunker"] = 0, ["FairwayBunker"] = 0, ["OutOfBounds"] = 0, ["WaterHazard"] = 0,
                ["CreatedOnUtc"] = round.Created, ["ModifiedOnUtc"] = round.Created,
            };
            foreach (var field in score ?? new JsonObject ())
                if (field.Key != "HoleNumber" && field.Key != "GrossStrokes" && field.Value != null)
                    json [field.Key] = field.Value.DeepClone ();
            if (gross > 0) {
                json ["NetStrokes"] = round.Net (hole);
                json ["Points"] = round.Points (hole);
            }
            return json;
        }

        public static JsonObject RoundJson (Round round)
        {
            var tee = round.Tee;
            var holes = round.Holes;
            var scored = round.Scored;
            var nine = holes.Count <= 9;
            var player = round.Player;
            var name = round.DisplayName ?? (player != null ? (player.FirstName + " " + player.LastName).Trim () : "Guest");
            var linked = round.Competitions.Select (c => (JsonNode) new JsonObject {
                ["CompetitionId"] = c.competitionId, ["CompetitionDivisionId"] = c.divisionId, ["CompetitionRoundId"] = c.roundId,
                ["ScorecardSubmissionCutoffComputedUtc"] = CompetitionById (c.competitionId)? ["ScoreCardSubmissionCutoffComputedUtc"]?.DeepClone (),
                ["Withdrawn"] = false, ["Disqualified"] = false,
            });
            var json = new JsonObject {
                ["PlayerRoundId"] = round.Id, ["CreatedByCustomerId"] = round.Creator?.CustomerId.ToString (), ["PlayerCustomerId"] = player?.CustomerId.ToString (),
                ["CustomerProfiles"] = new JsonArray (new [] { round.Creator, player }.Where (p => p != null).Distinct ().Select (p => (JsonNode) Social.Customer (p)).ToArray ()),
                ["FirstName"] = player?.FirstName ?? name, ["LastName"] = player?.LastName ?? "", ["PlayerDisplayName"] = name,
                ["PlayerEmailAddress"] = round.Email ?? player?.Email, ["MarkerName"] = (string) tee ["Name"], ["GolfCourseId"] = round.CourseId,
                ["CourseRatingFrontNine"] = nine ? (double) tee ["Rating"] : Math.Round ((double) tee ["Rating"] / 2, 1), ["CourseSlopeFrontNine"] = (int) tee ["Slope"],
                ["CourseRatingBackNine"] = nine ? null : Math.Round ((double) tee ["Rating"] / 2, 1), ["CourseSlopeBackNine"] = nine ? null : (int) tee ["Slope"],
                ["PlayerGender"] = round.Gender, ["TeeTimeUtc"] = round.TeeTime, ["AcceptedByPlayer"] = round.Accepted, ["IsFinalized"] = round.Finalized, ["IsArchived"] = false,
                ["PlayerRawHandicap"] = round.HandicapIndex, ["PlayerRawHandicapDisplay"] = round.HandicapIndex.ToString ("0.0"), ["PlayingHandicap"] = round.PlayingHandicap,
                ["HandicapPercentage"] = round.HandicapPercentage, ["SharedScorecardId"] = round.SharedScorecardId, ["TeeGroupId"] = round.TeeGroupId, ["Notes"] = round.Notes,
                ["TotalPar"] = holes.Sum (h => (int) h ["Par"]), ["StartingHole"] = round.StartingHole, ["ParentPlayerRoundId"] = round.ParentId,
                ["ThruHole"] = scored.Count > 0 ? scored.Max (h => (int) h ["HoleNumber"]) : null, ["NumberOfHoles"] = holes.Count,
                ["TotalGrossStrokes"] = scored.Count > 0 ? scored.Sum (round.Gross) : null, ["TotalNetStrokes"] = scored.Count > 0 ? scored.Sum (round.Net) : null,
                ["GrossToPar"] = scored.Count > 0 ? scored.Sum (h => round.Gross (h) - (int) h ["Par"]) : null,
                ["NetToPar"] = scored.Count > 0 ? scored.Sum (h => round.Net (h) - (int) h ["Par"]) : null,
                ["TotalPoints"] = scored.Count > 0 ? scored.Sum (round.Points) : null,
                ["GolfCourse"] = Course (round.Course), ["RoundTypeId"] = round.RoundType,
                ["StatsCategory"] = scored.Count < holes.Count ? 1 : round.RoundType == 1 || nine ? 2 : round.RoundType == 2 ? 3 : 4,
                ["StatsInclusionStatus"] = scored.Count < holes.Count ? 2 : 1,
                ["TeeMarkerInfo"] = new JsonObject {
                    ["TeeMarker"] = (string) tee ["Name"], ["CourseRatingFrontNine"] = Math.Round ((double) tee ["Rating"] / (nine ? 1 : 2), 1), ["CourseSlopeFrontNine"] = (int) tee ["Slope"],
                    ["CourseTotalRating"] = (double) tee ["Rating"], ["CourseTotalSlope"] = (int) tee ["Slope"],
                },
                ["LinkedCompetitions"] = new JsonArray (linked.ToArray ()),
                ["Holes"] = new JsonArray (holes.Select (h => (JsonNode) HoleJson (round, h)).ToArray ()),
            };
            return json;
        }

        /// <summary>The stats summary over the caller's finalized rounds of that many holes (shares of holes as fractions).</summary>
        static JsonObject Stats (Social.Person caller, int numberOfHoles)
        {
            List<Round> done;
            lock (Social.Lock)
                done = rounds.Where (r => caller != null && r.Player == caller && r.Finalized && !r.Deleted && r.Holes.Count == numberOfHoles && r.Scored.Count == r.Holes.Count).ToList ();
            var holes = done.SelectMany (r => r.Holes.Select (h => (round: r, hole: h))).ToList ();
            decimal Average (IEnumerable<double> values) => values.Any () ? Math.Round ((decimal) values.Average (), 2) : 0;
            decimal Percent (Func<int, bool> toPar) => holes.Count == 0 ? 0 : Math.Round ((decimal) holes.Count (x => toPar (x.round.Gross (x.hole) - (int) x.hole ["Par"])) / holes.Count, 4);
            var gross = done.Select (r => (double) r.Scored.Sum (r.Gross)).ToList ();
            var toPar = done.Select (r => (double) r.Scored.Sum (h => r.Gross (h) - (int) h ["Par"])).ToList ();
            var putts = holes.Where (x => x.round.Scores [(int) x.hole ["HoleNumber"]] ["Putts"] is JsonValue).Select (x => (double) (int) x.round.Scores [(int) x.hole ["HoleNumber"]] ["Putts"]).ToList ();
            var last = done.OrderByDescending (r => r.TeeTime).FirstOrDefault ();
            short Round (decimal value) => (short) Math.Round (value);
            var averageGross = Average (gross);
            var averageNet = Average (done.Select (r => (double) r.Scored.Sum (r.Net)));
            var averageToPar = Average (toPar);
            var averageNetToPar = Average (done.Select (r => (double) r.Scored.Sum (h => r.Net (h) - (int) h ["Par"])));
            var averagePar = Average (done.Select (r => (double) r.Holes.Sum (h => (int) h ["Par"])));
            var averagePutts = Average (putts) * numberOfHoles;
            return new JsonObject {
                ["HoleScoreStats"] = new JsonObject {
                    ["AveragePutts"] = Average (putts), ["AverageStrokesOverall"] = Average (holes.Select (x => (double) x.round.Gross (x.hole))),
                    ["AverageStrokesFrontNine"] = Average (holes.Where (x => (int) x.hole ["HoleNumber"] <= 9).Select (x => (double) x.round.Gross (x.hole))),
                    ["AverageStrokesBackNine"] = Average (holes.Where (x => (int) x.hole ["HoleNumber"] > 9).Select (x => (double) x.round.Gross (x.hole))),
                    ["AverageRoundStrokesOverall"] = averageGross,
                    ["AverageStrokesPar3"] = Average (holes.Where (x => (int) x.hole ["Par"] == 3).Select (x => (double) x.round.Gross (x.hole))),
                    ["AverageStrokesPar4"] = Average (holes.Where (x => (int) x.hole ["Par"] == 4).Select (x => (double) x.round.Gross (x.hole))),
                    ["AverageStrokesPar5"] = Average (holes.Where (x => (int) x.hole ["Par"] == 5).Select (x => (double) x.round.Gross (x.hole))),
                    ["PercentAlbatross"] = Percent (d => d == -3), ["PercentEagle"] = Percent (d => d == -2), ["PercentBirdie"] = Percent (d => d == -1),
                    ["PercentPar"] = Percent (d => d == 0), ["PercentBogey"] = Percent (d => d == 1), ["PercentDoubleBogey"] = Percent (d => d == 2), ["PercentTripleBogey"] = Percent (d => d >= 3),
                    ["GreensInRegulation"] = holes.Count == 0 ? 0 : Math.Round ((decimal) holes.Count (x => (bool?) x.round.Scores [(int) x.hole ["HoleNumber"]] ["GreenInRegulation"] == true) / holes.Count, 4),
                },
                ["RoundAverages"] = last == null ? null : new JsonObject {
                    ["PlayerRoundId"] = last.Id, ["TeeTimeUtc"] = last.TeeTime, ["AverageGrossStrokes"] = Round (averageGross), ["AverageNetStrokes"] = Round (averageNet),
                    ["AverageGrossToPar"] = Round (averageToPar), ["AverageNetToPar"] = Round (averageNetToPar), ["AveragePar"] = Round (averagePar), ["AveragePutts"] = Round (averagePutts),
                },
                ["RoundLifetimeAverages"] = new JsonObject {
                    ["AverageGrossStrokesUnRounded"] = averageGross, ["AverageNetStrokesUnRounded"] = averageNet, ["AverageGrossToParUnRounded"] = averageToPar,
                    ["AverageNetToParUnRounded"] = averageNetToPar, ["AverageParUnRounded"] = averagePar, ["AveragePuttsUnRounded"] = averagePutts,
                    ["AverageGrossStrokes"] = Round (averageGross), ["AverageNetStrokes"] = Round (averageNet), ["AverageGrossToPar"] = Round (averageToPar),
                    ["AverageNetToPar"] = Round (averageNetToPar), ["AveragePar"] = Round (averagePar), ["AveragePutts"] = Round (averagePutts),
                    ["BestTotalGross"] = gross.Count > 0 ? (short) gross.Min () : 0, ["WorstTotalGross"] = gross.Count > 0 ? (short) gross.Max () : 0,
                    ["BestGrossToPar"] = toPar.Count > 0 ? (short) toPar.Min () : 0, ["WorstGrossToPar"] = toPar.Count > 0 ? (short) toPar.Max () : 0,
                },
                ["PlayerRoundGolfCourseStats"] = new JsonObject { ["UniqueGolfCoursesPlayed"] = done.Select (r => r.CourseId).Distinct ().Count () },
            };
        }
    }
}
