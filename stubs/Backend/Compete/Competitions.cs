// Stand-in for the competition service (/api/v2/compete): competitions are kept as they are
// created (one division and one round each), with a search code given at creation; golfers enter,
// withdraw or are disqualified; the rounds they post to a division round make its leaderboard,
// ranked by net or gross to par (or stableford points) with ties; favourites and invites are kept.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Backend
{
    public static partial class Compete
    {
        public class Competition
        {
            public int Id, DivisionId, RoundId;
            public JsonObject Detail;
            public Social.Person Creator;
            public readonly List<Entry> Entries = new List<Entry> ();
            public readonly Dictionary<string, HashSet<Guid>> Favorites = new Dictionary<string, HashSet<Guid>> (StringComparer.OrdinalIgnoreCase);

            public int Status => (int) Detail ["CompetitionStatus"];
            public bool Points => (int) Detail ["GameFormat"] == 3;
            public bool Net => (int) Detail ["HandicapSetting"] != 1 && (int) Detail ["HandicapPercentage"] > 0;
            public int? CourseId => (int?) Detail ["Courses"]?.AsArray ().FirstOrDefault ()? ["CourseId"];
        }

        public class Entry
        {
            public Social.Person Person;
            public int? PlayerRoundId;
            public bool Withdrawn, Disqualified;
        }

        static readonly List<Competition> competitions = new List<Competition> ();
        static int nextCompetitionId = 300;

        public static JsonObject CompetitionById (int id) => Find (id)?.Detail;

        static Competition Find (int id)
        {
            lock (Social.Lock)
                return competitions.FirstOrDefault (c => c.Id == id);
        }

        static void MapCompetitions (RouteGroupBuilder booking)
        {
            const string path = "/api/v2/compete/competitions";
            booking.MapPost (path + "/createSimple", async Task<IResult> (HttpContext context) => Create (Social.Caller (context), await Social.Body (context), true));
            booking.MapPost (path, async Task<IResult> (HttpContext context) => Create (Social.Caller (context), await Social.Body (context), false));
            booking.MapGet (path + "/{id:int}", (int id, HttpContext context) =>
                Find (id) is Competition competition ? Social.Ok (Detail (competition, Social.Caller (context))) : Social.Fail ("No such competition.", 404));
            booking.MapGet (path + "/searchCode/{code}", (string code, HttpContext context) => {
                Competition found;
                lock (Social.Lock)
                    found = competitions.FirstOrDefault (c => string.Equals ((string) c.Detail ["CompetitionSearchCode"], code.Trim (), StringComparison.OrdinalIgnoreCase));
                return found != null ? Social.Ok (Detail (found, Social.Caller (context))) : Social.Fail ("No competition has this code.", 404);
            });
            booking.MapPut (path + "/{id:int}", async (int id, HttpContext context) => {
                if (Owned (id, context) is not Competition competition)
                    return Social.Fail ("Only the competition's creator can change it.", 403);
                var request = (JsonObject) await Social.Body (context);
                lock (Social.Lock) {
                    foreach (var field in request)
                        if (field.Value != null)
                            competition.Detail [Renamed (field.Key)] = field.Value.DeepClone ();
                    Times (competition.Detail);
                    competition.Detail ["ModifiedOnUtc"] = DateTime.UtcNow;
                }
                return Social.Ok (Detail (competition, Social.Caller (context)));
            });
            booking.MapPut (path + "/{id:int}/divisions/{divisionId:int}", async (int id, int divisionId, HttpContext context) => {
                if (Owned (id, context) is not Competition competition)
                    return Social.Fail ("Only the competition's creator can change it.", 403);
                var request = await Social.Body (context);
                var division = (JsonObject) competition.Detail ["Divisions"] [0];
                division ["Name"] = (string) request ["Name"] ?? (string) division ["Name"];
                division ["Capacity"] = (int?) request ["Capacity"] is int capacity && capacity > 0 ? capacity : null;
                division ["EntryFee"] = (decimal?) request ["EntryFee"] ?? 0;
                return Social.Ok (Division (competition));
            });
            booking.MapPut (path + "/{id:int}/close", (int id, HttpContext context) => SetStatus (id, context, 2));
            booking.MapDelete (path + "/{id:int}/cancel", (int id, HttpContext context) => SetStatus (id, context, 1));
            booking.MapPost (path + "/search/geoCoordinate", async (HttpContext context) => {
                var caller = Social.Caller (context);
                var request = await Social.Body (context);
                double lat = (double?) request ["GeoCoordinate"]? ["Lat"] ?? 0, lon = (double?) request ["GeoCoordinate"]? ["Lon"] ?? 0;
                var miles = (int?) request ["DistanceUnit"] != 2;
                var within = (double?) request ["Distance"] is double d && d > 0 ? d : 50;
                var statuses = (request ["CompetitionStatuses"] as JsonArray)?.Select (s => (int) s).ToList ();
                var found = Searchable (caller, (bool?) request ["ExcludeJoinedCompetitions"] == true, (bool?) request ["ExcludeCreatedCompetitions"] == true)
                    .Where (c => statuses == null || statuses.Count == 0 || statuses.Contains (c.Status))
                    .Select (c => (competition: c, distance: CourseDistance (c, lat, lon, miles)))
                    .Where (c => c.distance <= within).OrderBy (c => c.distance)
                    .Select (c => (JsonNode) new JsonObject { ["Data"] = Detail (c.competition, caller), ["Score"] = 0, ["Distance"] = Math.Round (c.distance, 2), ["DistanceUnit"] = miles ? 1 : 2 });
                var page = Social.Page (found, (int?) request ["Paging"]? ["Page"] ?? 1, (int?) request ["Paging"]? ["ResultsPerPage"] ?? 20);
                page ["Sort"] = new JsonArray ();
                return Social.Ok (page);
            });
            booking.MapPost (path + "/search/stateAndCountry", async (HttpContext context) => {
                var caller = Social.Caller (context);
                var request = await Social.Body (context);
                double lat = (double?) request ["Location"]? ["Coordinate"]? ["Latitude"] ?? 0, lon = (double?) request ["Location"]? ["Coordinate"]? ["Longitude"] ?? 0;
                var radius = (int?) request ["Radius"] is int r && r > 0 ? r : 50;
                var open = Searchable (caller, false, false).Where (c => c.Status == 0).OrderBy (c => CourseDistance (c, lat, lon, true)).ToList ();
                var near = open.Where (c => CourseDistance (c, lat, lon, true) <= radius).ToList ();
                var page = Social.Page (near.Select (c => (JsonNode) Detail (c, caller)), (int?) request ["Page"] ?? 1, (int?) request ["RecordsPerPage"] ?? 20);
                return Social.Ok (new JsonObject {
                    ["Data"] = page ["Items"].DeepClone (), ["Paging"] = page ["Paging"].DeepClone (),
                    ["SuggestedData"] = new JsonArray (open.Except (near).Select (c => (JsonNode) Detail (c, caller)).ToArray ()),
                });
            });
            booking.MapGet (path + "/createdOrJoined", (HttpContext context) => {
                var caller = Social.Caller (context);
                var statuses = context.Request.Query ["competitionStatuses"].SelectMany (s => s.Split (',')).Where (s => s != "").Select (int.Parse).ToList ();
                List<Competition> mine;
                lock (Social.Lock)
                    mine = competitions.Where (c => caller != null && (c.Creator == caller || c.Entries.Any (e => e.Person == caller)) && (statuses.Count == 0 || statuses.Contains (c.Status))).ToList ();
                if (DateTime.TryParse (context.Request.Query ["startDateUtc"], out var from))
                    mine = mine.Where (c => (DateTime) c.Detail ["EndTimeUtc"] >= from.ToUniversalTime ()).ToList ();
                if (DateTime.TryParse (context.Request.Query ["endDateUtc"], out var to))
                    mine = mine.Where (c => (DateTime) c.Detail ["StartTimeUtc"] <= to.ToUniversalTime ()).ToList ();
                var items = mine.OrderBy (c => (DateTime) c.Detail ["StartTimeUtc"]).Select (c => (JsonNode) Detail (c, caller));
                return Social.Ok (Social.Page (items, Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 20)));
            });

            booking.MapGet (path + "/{id:int}/divisions", (int id) => Find (id) is Competition c ? Social.Ok (new JsonArray (Division (c))) : Social.Fail ("No such competition.", 404));
            booking.MapGet (path + "/{id:int}/divisions/{divisionId:int}", (int id, int divisionId) => Find (id) is Competition c && c.DivisionId == divisionId ? Social.Ok (Division (c)) : Social.Fail ("No such division.", 404));
            booking.MapGet (path + "/{id:int}/divisions/scoreSummary", (int id) => {
                if (Find (id) is not Competition competition)
                    return Social.Fail ("No such competition.", 404);
                var counts = new JsonObject { ["NoScorecard"] = 0, ["ScoringInProgress"] = 0, ["ScoringComplete"] = 0 };
                foreach (var entry in Active (competition)) {
                    var key = ScorecardStatus (entry) switch { 3 => "ScoringComplete", 2 => "ScoringInProgress", _ => "NoScorecard" };
                    counts [key] = (int) counts [key] + 1;
                }
                return Social.Ok (new JsonArray (new JsonObject { ["DivisionId"] = competition.DivisionId, ["StatusCounts"] = counts }));
            });

            const string entries = path + "/{id:int}/divisions/{divisionId:int}/entries";
            booking.MapPost (entries, async (int id, int divisionId, HttpContext context) => {
                var caller = Social.Caller (context);
                if (caller == null)
                    return Social.Fail ("Sign in first.", 401);
                if (Find (id) is not Competition competition || competition.DivisionId != divisionId)
                    return Social.Fail ("No such division.", 404);
                var joinCode = (string) competition.Detail ["JoinCode"];
                var given = (string) (await Social.Body (context)) ["JoinCode"];
                lock (Social.Lock) {
                    var entry = competition.Entries.FirstOrDefault (e => e.Person == caller);
                    if (entry != null && !entry.Withdrawn)
                        return Social.Ok (EntryJson (competition, entry));
                    if (competition.Status != 0)
                        return Social.Fail ("This competition is no longer open.");
                    var capacity = (int?) competition.Detail ["Divisions"] [0] ["Capacity"];
                    if (capacity > 0 && Active (competition).Count >= capacity)
                        return Social.Fail ("This competition is full.");
                    if (!string.IsNullOrEmpty (joinCode) && competition.Creator != caller && !string.Equals (joinCode, given, StringComparison.OrdinalIgnoreCase) && !Invited (competition, caller))
                        return Social.Fail ("The join code is not right.", 403);
                    if (entry == null)
                        competition.Entries.Add (entry = new Entry { Person = caller });
                    entry.Withdrawn = false;
                    foreach (var invite in InvitesFor (1, competition.Id, caller))
                        invite.Status = 1;
                    return Social.Ok (EntryJson (competition, entry));
                }
            });
            booking.MapGet (path + "/{id:int}/myEntries", (int id, HttpContext context) => {
                var caller = Social.Caller (context);
                if (Find (id) is not Competition competition)
                    return Social.Fail ("No such competition.", 404);
                lock (Social.Lock)
                    return Social.Ok (new JsonArray (competition.Entries.Where (e => e.Person == caller).Select (e => (JsonNode) EntryJson (competition, e)).ToArray ()));
            });
            booking.MapGet (entries, (int id, int divisionId, HttpContext context) => {
                if (Find (id) is not Competition competition)
                    return Social.Fail ("No such competition.", 404);
                var query = context.Request.Query;
                List<Entry> list;
                lock (Social.Lock)
                    list = competition.Entries.Where (e => Matches (query ["isWithdrawn"], e.Withdrawn) && Matches (query ["isDisqualified"], e.Disqualified)).ToList ();
                return Social.Ok (Social.Page (list.Select (e => (JsonNode) EntryJson (competition, e)), Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 20)));
            });
            booking.MapPut (entries + "/withdraw", (int id, int divisionId, HttpContext context) => {
                var caller = Social.Caller (context);
                return EntryChange (id, e => e.Person == caller, e => e.Withdrawn = true);
            });
            booking.MapPut (entries + "/{customerId}/disqualify", (int id, int divisionId, string customerId, HttpContext context) => {
                if (Owned (id, context) == null)
                    return Social.Fail ("Only the competition's creator can disqualify a golfer.", 403);
                return EntryChange (id, e => string.Equals (e.Person.CustomerId.ToString (), customerId, StringComparison.OrdinalIgnoreCase), e => e.Disqualified = true);
            });

            booking.MapPost (path + "/{id:int}/divisions/{divisionId:int}/rounds/{roundId:int}/scorecards", async (int id, int divisionId, int roundId, HttpContext context) => {
                var caller = Social.Caller (context);
                if (Find (id) is not Competition competition || competition.RoundId != roundId)
                    return Social.Fail ("No such competition round.", 404);
                var round = RoundById ((int?) (await Social.Body (context)) ["PlayerRoundId"] ?? 0);
                if (round == null || round.Player != caller)
                    return Social.Fail ("No such round of yours.", 404);
                lock (Social.Lock) {
                    var entry = competition.Entries.FirstOrDefault (e => e.Person == caller && !e.Withdrawn);
                    if (entry == null)
                        return Social.Fail ("Join the competition before posting a scorecard.");
                    if (competition.Status != 0)
                        return Social.Fail ("This competition is no longer open.");
                    entry.PlayerRoundId = round.Id;
                    if (!round.Competitions.Contains ((id, divisionId, roundId)))
                        round.Competitions.Add ((id, divisionId, roundId));
                    return Social.Ok (EntryJson (competition, entry));
                }
            });
            booking.MapGet (path + "/{id:int}/divisions/{divisionId:int}/rounds/{roundId:int}/leaderBoard", (int id, int divisionId, int roundId, HttpContext context) => {
                if (Find (id) is not Competition competition)
                    return Social.Fail ("No such competition.", 404);
                return Social.Ok (Social.Page (Leaderboard (competition, Social.Caller (context)), Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 20)));
            });
            booking.MapPost (path + "/{id:int}/favorites", async (int id, HttpContext context) => {
                var caller = Social.Caller (context);
                var golfer = (string) (await Social.Body (context)) ["PlayerCustomerId"];
                if (Find (id) is not Competition competition || caller == null || !Guid.TryParse (golfer, out var golferId))
                    return Social.Fail ("No such competition or golfer.", 404);
                lock (Social.Lock)
                    Favorites (competition, caller).Add (golferId);
                return Social.Ok ();
            });
            booking.MapDelete (path + "/{id:int}/favorites/{customerId}", (int id, string customerId, HttpContext context) => {
                var caller = Social.Caller (context);
                if (Find (id) is not Competition competition || caller == null)
                    return Social.Fail ("No such competition.", 404);
                lock (Social.Lock)
                    Favorites (competition, caller).RemoveWhere (g => string.Equals (g.ToString (), customerId, StringComparison.OrdinalIgnoreCase));
                return Social.Ok ();
            });
            booking.MapGet (path + "/{id:int}/favorites", (int id, HttpContext context) => {
                var caller = Social.Caller (context);
                if (Find (id) is not Competition competition || caller == null)
                    return Social.Fail ("No such competition.", 404);
                List<Guid> ids;
                lock (Social.Lock)
                    ids = Favorites (competition, caller).ToList ();
                var golfers = ids.Select (g => Social.ByCustomerId (g.ToString ())).Where (p => p != null).Select (p => (JsonNode) Social.Customer (p, caller));
                return Social.Ok (Social.Page (golfers, Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 50)));
            });
        }

        /// <summary>Whether a flag matches a query's filter (none given matches all).</summary>
        static bool Matches (Microsoft.Extensions.Primitives.StringValues filter, bool value) => filter.ToString () == "" || bool.TryParse (filter, out var wanted) && wanted == value;

        static HashSet<Guid> Favorites (Competition competition, Social.Person person)
        {
            if (!competition.Favorites.TryGetValue (person.Email, out var set))
                competition.Favorites [person.Email] = set = new HashSet<Guid> ();
            return set;
        }

        /// <summary>The competition, when the caller created it.</summary>
        static Competition Owned (int id, HttpContext context)
        {
            var competition = Find (id);
            return competition != null && competition.Creator != null && competition.Creator == Social.Caller (context) ? competition : null;
        }

        static IResult SetStatus (int id, HttpContext context, int status)
        {
            if (Owned (id, context) is not Competition competition)
                return Social.Fail ("Only the competition's creator can close or cancel it.", 403);
            lock (Social.Lock) {
                competition.Detail ["CompetitionStatus"] = status;
                // Closing disqualifies the golfers who have not submitted a finished scorecard.
                if (status == 2)
                    foreach (var entry in competition.Entries.Where (e => !e.Withdrawn && ScorecardStatus (e) != 3))
                        entry.Disqualified = true;
            }
            return Social.Ok (Detail (competition, Social.Caller (context)));
        }

        static IResult EntryChange (int id, Func<Entry, bool> which, Action<Entry> change)
        {
            if (Find (id) is not Competition competition)
                return Social.Fail ("No such competition.", 404);
            lock (Social.Lock) {
                var entry = competition.Entries.FirstOrDefault (which);
                if (entry == null)
                    return Social.Fail ("No such entry.", 404);
                change (entry);
                return Social.Ok (EntryJson (competition, entry));
            }
        }

        static List<Entry> Active (Competition competition)
        {
            lock (Social.Lock)
                return competition.Entries.Where (e => !e.Withdrawn && !e.Disqualified).ToList ();
        }

        static IEnumerable<Competition> Searchable (Social.Person caller, bool excludeJoined, bool excludeCreated)
        {
            lock (Social.Lock)
                return competitions.Where (c => (int) c.Detail ["Searchability"] != 2
                    && !(excludeJoined && c.Entries.Any (e => e.Person == caller && !e.Withdrawn))
                    && !(excludeCreated && c.Creator == caller)).ToList ();
        }

        static double CourseDistance (Competition competition, double lat, double lon, bool miles)
        {
            var course = competition.CourseId is int id ? CourseData (id) : null;
            return course == null ? double.MaxValue : Distance (lat, lon, (double) course ["GeoCoordinate"] ["Lat"], (double) course ["GeoCoordinate"] ["Lon"], miles);
        }

        /// <summary>The update request's names for the competition's own (start and end times).</summary>
        static string Renamed (string key) => key switch { "StartDateTimeUtc" => "StartTimeUtc", "EndDateTimeUtc" => "EndTimeUtc", _ => key };

        /// <summary>Entries close the given minutes before the end; scorecards are taken the given minutes after it.</summary>
        static void Times (JsonObject detail)
        {
            var start = (DateTime) detail ["StartTimeUtc"];
            var end = (DateTime) detail ["EndTimeUtc"];
            var entryCutoff = end.AddMinutes (-((int?) detail ["EntryCutoffMinutes"] ?? 0));
            detail ["EntryCutoffComputedUtc"] = entryCutoff < start ? end : entryCutoff;
            detail ["ScoreCardSubmissionCutoffComputedUtc"] = end.AddMinutes ((int?) detail ["SubmissionCutoffMinutes"] ?? 0);
        }

        static IResult Create (Social.Person caller, JsonNode request, bool simple)
        {
            if (caller == null)
                return Social.Fail ("Sign in first.", 401);
            if (string.IsNullOrWhiteSpace ((string) request ["Title"]))
                return Social.Fail ("A competition needs a title.");
            var courseId = (int?) request ["GolfCourseId"];
            if (simple && (courseId == null || CourseData (courseId.Value) == null))
                return Social.Fail ("Choose a golf course.");
            var now = DateTime.UtcNow;
            var start = (DateTime?) request ["StartDateTimeUtc"] ?? now;
            var end = (DateTime?) request ["EndDateTimeUtc"] is DateTime e && e > start ? e : start.AddDays (1);
            var competition = new Competition { Creator = caller };
            lock (Social.Lock) {
                competition.Id = ++nextCompetitionId;
                competition.DivisionId = competition.Id * 10 + 1;
                competition.RoundId = competition.Id * 10 + 2;
                string code;
                var random = new Random ();
                do
                    code = new string (Enumerable.Range (0, 6).Select (_ => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789" [random.Next (32)]).ToArray ());
                while (competitions.Any (c => (string) c.Detail ["CompetitionSearchCode"] == code));
                var notes = request ["CompetitionNotes"]?.DeepClone () as JsonObject ?? new JsonObject ();
                if (simple) {
                    notes ["Rules"] = (string) request ["Rules"];
                    notes ["Prizes"] = (string) request ["Prizes"];
                    notes ["Notes"] = (string) request ["Notes"];
                }
                var course = courseId is int id && CourseData (id) is JsonObject data ? data : null;
                var joinCode = (string) request ["JoinCode"];
                var stableford = (bool?) request ["StablefordScoring"] == true;
                var percentage = (int?) request ["HandicapPercentage"] ?? 100;
                competition.Detail = new JsonObject {
                    ["CompetitionId"] = competition.Id, ["CompetitionSearchCode"] = code, ["Title"] = ((string) request ["Title"]).Trim (),
                    ["CreatedByCustomerId"] = caller.CustomerId.ToString (), ["CreatedOnUtc"] = now, ["ModifiedByCustomerId"] = caller.CustomerId.ToString (), ["ModifiedOnUtc"] = now,
                    ["StartTimeUtc"] = start, ["EndTimeUtc"] = end, ["RequireScoreSubmissionDuringPlay"] = (bool?) request ["RequireScoreSubmissionDuringPlay"] ?? false,
                    ["CompetitionType"] = end - start > TimeSpan.FromDays (1) ? 1 : 2,
                    ["EntryCutoffMinutes"] = (int?) request ["EntryCutoffMinutes"] ?? 0, ["SubmissionCutoffMinutes"] = (int?) request ["SubmissionCutoffMinutes"] ?? 0,
                    ["GameFormat"] = simple ? (stableford ? 3 : 1) : (int?) request ["GameFormat"] ?? 1, ["GameCompetition"] = 1, ["TeamFormat"] = 1, ["BallSetting"] = 1,
                    ["CompetitionLeaderBoardType"] = 1, ["HandicapSetting"] = simple ? (percentage > 0 ? 2 : 1) : (int?) request ["HandicapSetting"] ?? 2,
                    ["HandicapPercentage"] = percentage, ["AllowDecimalHandicap"] = false, ["CompetitionStatus"] = 0, ["JoinCode"] = joinCode,
                    ["AllowNonAdminInvites"] = (bool?) request ["AllowNonAdminInvites"] ?? false, ["HostCountry"] = (string) request ["HostCountry"] ?? "US",
                    ["PaymentType"] = (int?) request ["PaymentType"] ?? 0, ["Searchability"] = (int?) request ["Searchability"] is int s && s > 0 ? s : 1,
                    ["CompetitionNotes"] = notes, ["CompetitionVisibility"] = string.IsNullOrEmpty (joinCode) ? 1 : 3,
                    ["Courses"] = new JsonArray (),
                    ["Divisions"] = new JsonArray (new JsonObject {
                        ["DivisionId"] = competition.DivisionId, ["CompetitionId"] = competition.Id, ["Name"] = "Open",
                        ["Capacity"] = (int?) request ["Capacity"] is int capacity && capacity > 0 ? capacity : null, ["EntryFee"] = (decimal?) request ["EntryFee"] ?? 0,
                    }),
                    ["Rounds"] = new JsonArray (new JsonObject {
                        ["CompetitionRoundId"] = competition.RoundId, ["CompetitionId"] = competition.Id, ["OrderId"] = 1,
                        ["CompetitionHoleType"] = course != null && (int) course ["NumberOfHoles"] == 9 ? 1 : 3, ["Description"] = "Round 1",
                        ["DropWorstHoles"] = 0, ["MaxHoleScoreSetting"] = 1, ["GameTypeName"] = stableford ? "Stableford" : "Stroke Play",
                    }),
                };
                if (course != null)
                    competition.Detail ["Courses"].AsArray ().Add (new JsonObject {
                        ["CompetitionId"] = competition.Id, ["CourseId"] = (int) course ["CourseId"], ["CourseName"] = (string) course ["CourseName"],
                        ["CourseDisplayName"] = (string) course ["CourseName"], ["Address"] = course ["Address"].DeepClone (), ["Timezone"] = (string) course ["Timezone"],
                        ["Markers"] = new JsonArray (
                            new JsonObject { ["DivisionId"] = competition.DivisionId, ["CourseId"] = (int) course ["CourseId"], ["MarkerName"] = (string) request ["MaleTeeMarker"] ?? (string) course ["Tees"] [0] ["Name"], ["GenderMask"] = 1 },
                            new JsonObject { ["DivisionId"] = competition.DivisionId, ["CourseId"] = (int) course ["CourseId"], ["MarkerName"] = (string) request ["FemaleTeeMarker"] ?? (string) course ["Tees"] [0] ["Name"], ["GenderMask"] = 2 }),
                    });
                Times (competition.Detail);
                competitions.Add (competition);
            }
            return Social.Ok (Detail (competition, caller));
        }

        static JsonObject Division (Competition competition)
        {
            var division = (JsonObject) competition.Detail ["Divisions"] [0].DeepClone ();
            division ["ActiveEntries"] = Active (competition).Count;
            return division;
        }

        /// <summary>The competition as its detail reads it, with the caller's entries and the actions open to them.</summary>
        static JsonObject Detail (Competition competition, Social.Person caller)
        {
            lock (Social.Lock) {
                var detail = (JsonObject) competition.Detail.DeepClone ();
                detail ["Divisions"] = new JsonArray (Division (competition));
                var golfers = new [] { competition.Creator }.Concat (competition.Entries.Select (e => e.Person)).Distinct ();
                detail ["CustomerProfiles"] = new JsonArray (golfers.Select (p => (JsonNode) Social.Customer (p, caller)).ToArray ());
                foreach (var course in detail ["Courses"].AsArray ()) {
                    course ["Entrants"] = Active (competition).Count;
                    course ["ScorecardsCreated"] = Active (competition).Count (e => e.PlayerRoundId != null);
                }
                var mine = competition.Entries.Where (e => e.Person == caller).ToList ();
                detail ["UserEntries"] = new JsonArray (mine.Select (e => (JsonNode) EntryJson (competition, e)).ToArray ());
                var actions = 2;
                if (competition.Creator == caller && competition.Status == 0)
                    actions |= 1;
                if (mine.Any (e => !e.Withdrawn && !e.Disqualified) && competition.Status == 0)
                    actions |= mine.Any (e => e.PlayerRoundId is int r && RoundById (r) is Round round && !round.Finalized) ? 4 : mine.Any (e => e.PlayerRoundId == null) ? 8 : 0;
                detail ["CompetitionActions"] = actions;
                detail ["CompetitionStanding"] = new JsonObject { ["CustomerLeaderboardData"] = new JsonArray () };
                return detail;
            }
        }

        /// <summary>1 no scorecard, 2 scoring in progress, 3 scoring complete (the posted round finalized).</summary>
        static int ScorecardStatus (Entry entry) => entry.PlayerRoundId is int id && RoundById (id) is Round round ? (round.Finalized ? 3 : 2) : 1;

        static JsonObject EntryJson (Competition competition, Entry entry)
        {
            var round = entry.PlayerRoundId is int id ? RoundById (id) : null;
            return new JsonObject {
                ["CustomerProfile"] = Social.Customer (entry.Person), ["DivisionId"] = competition.DivisionId,
                ["PlayerRounds"] = new JsonArray (new JsonObject {
                    ["CompetitionRoundId"] = competition.RoundId, ["PlayerRoundId"] = round?.Id, ["DidNotFinish"] = false,
                    ["PlayerRoundFinalized"] = round?.Finalized, ["ScorecardStatus"] = ScorecardStatus (entry),
                }),
                ["PlayingHandicap"] = round?.PlayingHandicap, ["IsWithdrawn"] = entry.Withdrawn, ["IsDisqualified"] = entry.Disqualified,
                ["DisqualificationType"] = entry.Disqualified ? 2 : 0,
                ["GolfCourse"] = round != null ? Course (round.Course) : competition.CourseId is int c ? Course (CourseData (c)) : null,
            };
        }

        /// <summary>
        /// The division round's leaderboard from the posted rounds: stableford points high first, else net
        /// (or gross) to par low first; golfers with equal scores share a rank; golfers with no holes scored
        /// come last; withdrawn and disqualified golfers after them. Each entry names its type
        /// (stroke or points) in "__type", as the data contract serializer writes it.
        /// </summary>
        public static List<JsonNode> Leaderboard (Competition competition, Social.Person caller)
        {
            List<Entry> entries;
            lock (Social.Lock)
                entries = competition.Entries.ToList ();
            var favorites = caller != null && competition.Favorites.TryGetValue (caller.Email, out var set) ? set : new HashSet<Guid> ();
            var rows = entries.Select (e => {
                var round = e.PlayerRoundId is int id ? RoundById (id) : null;
                var scored = round?.Scored ?? new List<JsonObject> ();
                int? score = scored.Count == 0 ? null : competition.Points ? -scored.Sum (round.Points)
                    : competition.Net ? scored.Sum (h => round.Net (h) - (int) h ["Par"]) : scored.Sum (h => round.Gross (h) - (int) h ["Par"]);
                return (entry: e, round, scored, score, out_: e.Withdrawn || e.Disqualified);
            }).OrderBy (r => r.out_).ThenBy (r => r.score == null).ThenBy (r => r.score ?? 0).ThenByDescending (r => r.scored.Count).ToList ();
            var board = new List<JsonNode> ();
            for (var i = 0; i < rows.Count; i++) {
                var (entry, round, scored, score, out_) = rows [i];
                var tied = rows.Where (r => r.entry != entry && !r.out_ && !out_ && r.score != null && r.score == score).Select (r => (JsonNode) r.entry.Person.CustomerId.ToString ()).ToArray ();
                var rank = score == null || out_ ? i + 1 : rows.FindIndex (r => !r.out_ && r.score == score) + 1;
                var customer = Social.Customer (entry.Person, caller);
                // An entrant with no round yet has the course's holes, none started (the app reads no hole as finished).
                var shown = round ?? (competition.CourseId is int courseId ? new Round { CourseId = courseId } : null);
                var row = new JsonObject {
                    ["__type"] = (competition.Points ? "IndividualPointsLeaderBoardEntry" : "IndividualStrokeLeaderBoardEntry") + ":#CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard",
                    ["Rank"] = new JsonObject { ["Rank"] = rank, ["Tied"] = tied.Length > 0, ["TiedWith"] = new JsonArray (tied), ["DidNotFinish"] = round != null && round.Finalized && scored.Count < round.Holes.Count },
                    ["DisplayOrder"] = i + 1, ["IsFavorited"] = favorites.Contains (entry.Person.CustomerId),
                    ["PlayerProfile"] = customer, ["DisplayName"] = (entry.Person.FirstName + " " + entry.Person.LastName).Trim (),
                    ["GivenName"] = entry.Person.FirstName, ["FamilyName"] = entry.Person.LastName,
                    ["Disqualified"] = entry.Disqualified, ["Withdrawn"] = entry.Withdrawn, ["DisqualificationType"] = entry.Disqualified ? 2 : 0,
                    ["GrossTotalStrokes"] = round == null ? 0 : scored.Sum (round.Gross), ["NetTotalStrokes"] = round == null ? 0 : scored.Sum (round.Net),
                    ["Holes"] = new JsonArray ((shown?.Holes ?? new List<JsonObject> ()).Select (h => (JsonNode) HoleJson (shown, h)).ToArray ()),
                };
                if (round != null) {
                    row ["GrossToPar"] = scored.Count == 0 ? null : scored.Sum (h => round.Gross (h) - (int) h ["Par"]);
                    row ["NetToPar"] = scored.Count == 0 ? null : scored.Sum (h => round.Net (h) - (int) h ["Par"]);
                    row ["StartingHole"] = round.StartingHole;
                    row ["ThruHole"] = scored.Count == 0 ? null : scored.Max (h => (int) h ["HoleNumber"]);
                    row ["PlayerCourseHandicap"] = round.PlayingHandicap;
                    row ["TeeMarker"] = (string) round.Tee ["Name"];
                    row ["GolfCourse"] = Course (round.Course);
                    if (competition.Points)
                        row ["TotalPoints"] = scored.Sum (round.Points);
                }
                board.Add (row);
            }
            return board;
        }
    }
}
