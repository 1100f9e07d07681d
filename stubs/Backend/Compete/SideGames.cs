// Stand-in for the scoring service's side games and challenges (/api/v2/scoring/sideGames,
// sideGameChallenges): side-game templates come from Data/compete.json; a side game made from
// one on a shared scorecard has the template's stages, whose status and leaderboards
// are computed from the scorecard's rounds; challenges and their stakes are kept as sent, and once
// every round of the scorecard is finalized a game's challenges are settled from the stages'
// leaderboards (its payouts).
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
        class SideGame
        {
            public long Id;
            public int SharedScorecardId, HandicapPercentage;
            public JsonObject Template, Variant;
            public Social.Person Creator;
            public DateTime Created = DateTime.UtcNow;
        }

        static readonly List<SideGame> sideGames = new List<SideGame> ();
        static readonly List<JsonObject> challenges = new List<JsonObject> ();
        static long nextSideGameId = 700;
        static int nextChallengeId = 90;

        static IEnumerable<JsonObject> Templates => ((JsonArray) data ["sideGameTemplates"]).Cast<JsonObject> ();

        static List<long> SideGamesOf (int sharedScorecardId)
        {
            lock (Social.Lock)
                return sideGames.Where (g => g.SharedScorecardId == sharedScorecardId).Select (g => g.Id).ToList ();
        }

        static SideGame FindGame (long id)
        {
            lock (Social.Lock)
                return sideGames.FirstOrDefault (g => g.Id == id);
        }

        static void MapSideGames (RouteGroupBuilder booking)
        {
            const string path = "/api/v2/scoring/sideGames";
            booking.MapGet (path + "/templates", (HttpContext context) => {
                var course = CourseData (Social.Query (context, "golfCourseId", 0));
                var nine = course != null && (int) course ["NumberOfHoles"] == 9;
                var templates = Templates.Select (t => (JsonNode) new JsonObject {
                    ["SideGameTemplateId"] = (int) t ["SideGameTemplateId"], ["Name"] = (string) t ["Name"], ["Enabled"] = true, ["Description"] = (string) t ["Description"],
                    ["SideGameCategory"] = (int) t ["SideGameCategory"],
                    ["SideGameTemplateVariants"] = new JsonArray (((JsonArray) t ["Variants"]).Where (v => !nine || Stages ((JsonObject) v, 9).Count > 0).Select (v => (JsonNode) new JsonObject {
                        ["SideGameTemplateVariantId"] = (int) v ["SideGameTemplateVariantId"], ["SideGameTemplateId"] = (int) t ["SideGameTemplateId"],
                        ["DisplayName"] = (string) v ["DisplayName"], ["Description"] = (string) v ["Description"], ["CourseHoleCountBitMask"] = 3, ["CourseHoleTypeBitMask"] = 1,
                        ["GameFormatId"] = (int) v ["GameFormatId"], ["Enabled"] = true, ["DisplayOrder"] = (int) v ["SideGameTemplateVariantId"],
                        ["StageNames"] = StageNames ((JsonObject) v, nine ? 9 : 18),
                    }).ToArray ()),
                });
                return Social.Ok (Social.Page (templates, Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 20)));
            });
            booking.MapPost (path, async (HttpContext context) => {
                var request = await Social.Body (context);
                var variantId = (int?) request ["SideGameTemplateVariantId"] ?? 0;
                var template = Templates.FirstOrDefault (t => ((JsonArray) t ["Variants"]).Any (v => (int) v ["SideGameTemplateVariantId"] == variantId));
                var scorecard = (int?) request ["SharedScorecardId"] ?? 0;
                if (template == null || Group (scorecard).Count == 0)
                    return Social.Fail ("No such side game or scorecard.", 404);
                var game = new SideGame {
                    SharedScorecardId = scorecard, Template = template, Creator = Social.Caller (context), HandicapPercentage = (int?) request ["HandicapPercentage"] ?? 100,
                    Variant = ((JsonArray) template ["Variants"]).Cast<JsonObject> ().First (v => (int) v ["SideGameTemplateVariantId"] == variantId),
                };
                lock (Social.Lock) {
                    game.Id = ++nextSideGameId;
                    sideGames.Add (game);
                }
                return Social.Ok (GameJson (game, true));
            });
            booking.MapGet (path + "/{id:long}", (long id) => FindGame (id) is SideGame game ? Social.Ok (GameJson (game, true)) : Social.Fail ("No such side game.", 404));
            booking.MapDelete (path + "/{id:long}", (long id) => {
                lock (Social.Lock)
                    return sideGames.RemoveAll (g => g.Id == id) > 0 ? Social.Ok () : Social.Fail ("No such side game.", 404);
            });
            booking.MapPost (path + "/lookup", async (HttpContext context) => {
                var ids = ((await Social.Body (context)) ["SideGameIds"] as JsonArray ?? new JsonArray ()).Select (i => (long) i).ToList ();
                return Social.Ok (new JsonArray (ids.Select (FindGame).Where (g => g != null).Select (g => (JsonNode) GameJson (g, false)).ToArray ()));
            });
            booking.MapGet (path + "/{id:long}/stages/{stage:int}", (long id, int stage, HttpContext context) => {
                if (FindGame (id) is not SideGame game)
                    return Social.Fail ("No such side game.", 404);
                var stages = Stages (game.Variant, Group (game.SharedScorecardId).First ().Holes.Count);
                if (stage < 1 || stage > stages.Count)
                    return Social.Fail ("No such stage.", 404);
                return Social.Ok (new JsonArray (StageBoard (game, stages [stage - 1], Social.Caller (context)).ToArray ()));
            });

            const string challengePath = "/api/v2/scoring/sideGameChallenges";
            booking.MapPost (challengePath + "/create/casualPlaySideGame", async (HttpContext context) => {
                var request = await Social.Body (context);
                var caller = Social.Customer (Social.Caller (context));
                var challenge = new JsonObject {
                    ["ChallengeType"] = 1, ["ReferenceId"] = (long?) request ["SideGameId"] ?? 0, ["Title"] = (string) request ["Title"], ["CreatedBy"] = caller, ["ModifiedBy"] = caller?.DeepClone (),
                    ["CreatedOnUtc"] = DateTime.UtcNow, ["ModifiedOnUtc"] = DateTime.UtcNow, ["Status"] = 1, ["Currency"] = request ["CurrencyCode"]?.DeepClone (),
                    ["Stakes"] = new JsonArray ((request ["Stakes"] as JsonArray ?? new JsonArray ()).Select (s => (JsonNode) new JsonObject {
                        ["ChallengeStakeId"] = (int?) s ["SideGameLeaderBoardId"] ?? 0, ["ReferenceId"] = (int?) s ["SideGameLeaderBoardId"] ?? 0,
                        ["BuyInAmount"] = (decimal?) s ["BuyInAmount"] ?? 0, ["TotalBoughtInAmount"] = 0m, ["PendingPotAmount"] = 0m, ["Players"] = new JsonArray (),
                    }).ToArray ()),
                    ["HasPendingChallengeStakes"] = false,
                };
                lock (Social.Lock) {
                    challenge ["ChallengeId"] = ++nextChallengeId;
                    challenges.Add (challenge);
                }
                return Social.Ok (ChallengeJson (challenge));
            });
            booking.MapGet (challengePath + "/{id:int}", (int id) => FindChallenge (c => (int) c ["ChallengeId"] == id) is JsonObject c ? Social.Ok (ChallengeJson (c)) : Social.Fail ("No such challenge.", 404));
            booking.MapGet (challengePath + "/type/{type:int}/{referenceId:long}", (int type, long referenceId) =>
                FindChallenge (c => (int) c ["ChallengeType"] == type && (long) c ["ReferenceId"] == referenceId && (int) c ["Status"] != 2) is JsonObject c ? Social.Ok (ChallengeJson (c)) : Social.Fail ("No challenge.", 404));
            booking.MapDelete (challengePath + "/{id:int}", (int id) => ChangeChallenge (id, c => c ["Status"] = 2));
            booking.MapPost (challengePath + "/{id:int}/stakes", async (int id, HttpContext context) => {
                var request = await Social.Body (context);
                return ChangeChallenge (id, c => c ["Stakes"].AsArray ().Add (new JsonObject {
                    ["ChallengeStakeId"] = c ["Stakes"].AsArray ().Count + 1, ["ReferenceId"] = (long?) request ["ReferenceId"] ?? 0, ["BuyInAmount"] = (decimal?) request ["BuyInAmount"] ?? 0,
                    ["TotalBoughtInAmount"] = 0m, ["PendingPotAmount"] = 0m, ["Players"] = new JsonArray (),
                }));
            });
            booking.MapPost (challengePath + "/{id:int}/buyIn", async (int id, HttpContext context) => {
                var request = await Social.Body (context);
                var player = Social.Customer (Social.Caller (context));
                return ChangeChallenge (id, c => {
                    foreach (var stake in c ["Stakes"].AsArray ()) {
                        stake ["Players"].AsArray ().Add (new JsonObject { ["Customer"] = player?.DeepClone () });
                        stake ["TotalBoughtInAmount"] = (decimal) stake ["TotalBoughtInAmount"] + (decimal) stake ["BuyInAmount"];
                    }
                });
            });
            booking.MapPut (challengePath + "/{id:int}/stakes/dismiss", (int id) => ChangeChallenge (id, c => c ["HasPendingChallengeStakes"] = false));

        }

        /// <summary>A kept challenge as answered: a copy with its totals, what one golfer buys in (every stake) and what has been bought in.</summary>
        static JsonObject ChallengeJson (JsonObject challenge)
        {
            lock (Social.Lock) {
                var copy = (JsonObject) challenge.DeepClone ();
                var stakes = copy ["Stakes"].AsArray ();
                copy ["TotalBuyInAmount"] = new JsonObject { ["CurrencyCode"] = copy ["Currency"]?.DeepClone (), ["Amount"] = stakes.Sum (s => (decimal) s ["BuyInAmount"]) };
                copy ["TotalBoughtInAmount"] = new JsonObject { ["CurrencyCode"] = copy ["Currency"]?.DeepClone (), ["Amount"] = stakes.Sum (s => (decimal) s ["TotalBoughtInAmount"]) };
                return copy;
            }
        }

        static JsonObject FindChallenge (Func<JsonObject, bool> which)
        {
            lock (Social.Lock)
                return challenges.LastOrDefault (which);
        }

        static IResult ChangeChallenge (int id, Action<JsonObject> change)
        {
            lock (Social.Lock) {
                var challenge = challenges.FirstOrDefault (c => (int) c ["ChallengeId"] == id);
                if (challenge == null)
                    return Social.Fail ("No such challenge.", 404);
                change (challenge);
                challenge ["ModifiedOnUtc"] = DateTime.UtcNow;
            }
            return Social.Ok ();
        }

        /// <summary>The game's challenges as kept, completed (3) once every round of its scorecard is finalized, else in progress (1).</summary>
        static List<JsonNode> ChallengesOf (long sideGameId, bool settled)
        {
            lock (Social.Lock)
                return challenges.Where (c => (long) c ["ReferenceId"] == sideGameId && (int) c ["Status"] != 2).Select (c => {
                    JsonNode copy = ChallengeJson (c);
                    copy ["Status"] = settled ? 3 : 1;
                    return copy;
                }).ToList ();
        }

        /// <summary>
        /// A settled challenge's payouts: each stake's pot (what its golfers bought in) goes to the golfers who
        /// bought in and lead that stage's leaderboard, shared on a tie (a stage nobody scored has no leader, so its
        /// stakes are given back); a golfer's net total is what they won
        /// less what they bought in, and a golfer who is down owes those who are up, in proportion to their gains.
        /// </summary>
        static JsonObject ChallengeResult (SideGame game, JsonObject challenge)
        {
            var stages = Stages (game.Variant, Group (game.SharedScorecardId).First ().Holes.Count);
            var totals = new Dictionary<string, (JsonNode customer, decimal won, decimal lost)> ();
            foreach (var stake in challenge ["Stakes"].AsArray ()) {
                var buyers = stake ["Players"].AsArray ().Select (p => p ["Customer"]).Where (c => c != null).ToList ();
                var order = int.Parse (stake ["ReferenceId"].ToJsonString ());
                if (buyers.Count == 0 || order < 1 || order > stages.Count)
                    continue;
                var ids = buyers.Select (b => (string) b ["CustomerId"]).ToList ();
                var board = StageBoard (game, stages [order - 1], null).Where (r => r ["ThruHole"] != null && ids.Contains ((string) r ["PlayerProfile"]? ["CustomerId"])).ToList ();
                if (board.Count == 0)
                    continue;
                var best = board.Min (r => (int) r ["Rank"] ["Rank"]);
                var winners = board.Where (r => (int) r ["Rank"] ["Rank"] == best).Select (r => (string) r ["PlayerProfile"] ["CustomerId"]).ToList ();
                foreach (var buyer in buyers) {
                    var id = (string) buyer ["CustomerId"];
                    (JsonNode customer, decimal won, decimal lost) total = totals.TryGetValue (id, out var t) ? t : (buyer, 0m, 0m);
                    total.lost += decimal.Parse (stake ["BuyInAmount"].ToJsonString ());
                    if (winners.Contains (id))
                        total.won += decimal.Parse (stake ["TotalBoughtInAmount"].ToJsonString ()) / winners.Count;
                    totals [id] = total;
                }
            }
            JsonObject Money (decimal amount) => new JsonObject { ["CurrencyCode"] = challenge ["Currency"]?.DeepClone (), ["Amount"] = Math.Round (amount, 2) };
            var gains = totals.Values.Sum (t => Math.Max (0, t.won - t.lost));
            return new JsonObject {
                ["Challenge"] = challenge.DeepClone (), ["ChallengeStakeResults"] = new JsonArray (),
                ["TotalDistributions"] = new JsonArray (totals.Values.Select (t => (JsonNode) new JsonObject {
                    ["CustomerDetails"] = t.customer.DeepClone (), ["TotalChallengeWinnings"] = Money (t.won), ["TotalChallengeLoss"] = Money (t.lost),
                    ["NetTotal"] = Money (t.won - t.lost), ["Received"] = Money (Math.Max (0, t.won - t.lost)), ["PaidOut"] = Money (Math.Max (0, t.lost - t.won)),
                    ["Recipients"] = new JsonArray (t.won >= t.lost ? new JsonNode [0] : totals.Values.Where (o => o.won > o.lost).Select (o => (JsonNode) new JsonObject {
                        ["CustomerDetails"] = o.customer.DeepClone (), ["AmountOwed"] = Money ((t.lost - t.won) * (o.won - o.lost) / gains),
                    }).ToArray ()),
                }).ToArray ()),
            };
        }

        /// <summary>The variant's stages that a round of that many holes plays (a nine plays only the stages inside holes 1-9).</summary>
        static List<JsonObject> Stages (JsonObject variant, int holes) =>
            ((JsonArray) variant ["Stages"]).Cast<JsonObject> ().Where (s => holes == 18 || (int) s ["To"] <= 9 || (int) s ["From"] == 1).ToList ();

        static JsonObject StageNames (JsonObject variant, int holes)
        {
            var names = new JsonObject ();
            var stages = Stages (variant, holes);
            for (var i = 0; i < stages.Count; i++)
                names [(i + 1).ToString ()] = (string) stages [i] ["Name"];
            return names;
        }

        static JsonObject GameJson (SideGame game, bool detail)
        {
            var group = Group (game.SharedScorecardId);
            var holes = group.FirstOrDefault ()?.Holes.Count ?? 18;
            var json = new JsonObject {
                ["CasualPlaySideGameId"] = game.Id, ["Name"] = (string) game.Variant ["DisplayName"], ["SharedScorecardId"] = game.SharedScorecardId,
                ["GameFormat"] = (int) game.Variant ["GameFormatId"], ["SideGameTemplateVariantId"] = (int) game.Variant ["SideGameTemplateVariantId"],
                ["SideGameTemplateName"] = (string) game.Template ["Name"], ["SideGameCategory"] = (int) game.Template ["SideGameCategory"], ["DisplayOrder"] = 1,
                ["SideGameStatus"] = 1, ["CreatedBy"] = Social.Customer (game.Creator), ["CreatedOnUtc"] = game.Created, ["ModifiedOnUtc"] = game.Created,
            };
            var settled = group.Count > 0 && group.All (r => r.Finalized);
            var owned = ChallengesOf (game.Id, settled);
            json ["Challenges"] = new JsonArray (owned.ToArray ());
            json ["ChallengeResults"] = new JsonArray (settled ? owned.Select (c => (JsonNode) ChallengeResult (game, (JsonObject) c)).ToArray () : new JsonNode [0]);
            if (!detail) {
                json ["StageNames"] = StageNames (game.Variant, holes);
                return json;
            }
            var stages = Stages (game.Variant, holes);
            json ["Stages"] = new JsonArray (stages.Select ((s, i) => {
                var stageHoles = group.FirstOrDefault ()?.Holes.Where (h => (int) h ["HoleNumber"] >= (int) s ["From"] && (int) h ["HoleNumber"] <= (int) s ["To"]).ToList () ?? new List<JsonObject> ();
                var scored = group.Sum (r => stageHoles.Count (h => r.Gross (h) > 0));
                return (JsonNode) new JsonObject {
                    ["CasualPlaySideGameId"] = game.Id, ["StageOrder"] = i + 1, ["Name"] = (string) s ["Name"], ["HandicapPercentage"] = game.HandicapPercentage,
                    ["Status"] = scored == 0 ? 1 : scored == stageHoles.Count * group.Count ? 3 : 2,
                    ["Holes"] = new JsonArray (new JsonObject { ["StartingHole"] = (int) s ["From"], ["MaxHoleScoreSetting"] = 1, ["ParThreeValue"] = 3, ["ParFourValue"] = 4, ["ParFiveValue"] = 5 }),
                };
            }).ToArray ());
            return json;
        }

        /// <summary>A stage's leaderboard over the scorecard's rounds: net strokes low first, or stableford points high first.</summary>
        static List<JsonNode> StageBoard (SideGame game, JsonObject stage, Social.Person caller)
        {
            var points = (int) game.Variant ["GameFormatId"] == 3;
            var rows = Group (game.SharedScorecardId).Select (r => {
                var scored = r.Scored.Where (h => (int) h ["HoleNumber"] >= (int) stage ["From"] && (int) h ["HoleNumber"] <= (int) stage ["To"]).ToList ();
                int? score = scored.Count == 0 ? null : points ? -scored.Sum (r.Points) : scored.Sum (h => r.Net (h) - (int) h ["Par"]);
                return (round: r, scored, score);
            }).OrderBy (r => r.score == null).ThenBy (r => r.score ?? 0).ToList ();
            return rows.Select ((row, i) => {
                var (round, scored, score) = row;
                var rank = score == null ? i + 1 : rows.FindIndex (r => r.score == score) + 1;
                var name = RoundJson (round);
                var json = new JsonObject {
                    ["__type"] = (points ? "IndividualPointsLeaderBoardEntry" : "IndividualStrokeLeaderBoardEntry") + ":#CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard",
                    ["Rank"] = new JsonObject { ["Rank"] = rank, ["Tied"] = score != null && rows.Count (r => r.score == score) > 1, ["TiedWith"] = new JsonArray (), ["DidNotFinish"] = false },
                    ["DisplayOrder"] = i + 1, ["PlayerProfile"] = Social.Customer (round.Player, caller), ["DisplayName"] = (string) name ["PlayerDisplayName"],
                    ["GivenName"] = (string) name ["FirstName"], ["FamilyName"] = (string) name ["LastName"], ["GrossTotalStrokes"] = scored.Sum (round.Gross), ["NetTotalStrokes"] = scored.Sum (round.Net),
                    ["GrossToPar"] = scored.Count == 0 ? null : scored.Sum (h => round.Gross (h) - (int) h ["Par"]), ["NetToPar"] = scored.Count == 0 ? null : scored.Sum (h => round.Net (h) - (int) h ["Par"]),
                    ["ThruHole"] = scored.Count == 0 ? null : scored.Max (h => (int) h ["HoleNumber"]), ["StartingHole"] = (int) stage ["From"], ["PlayerCourseHandicap"] = round.PlayingHandicap,
                    ["TeeMarker"] = (string) round.Tee ["Name"], ["Holes"] = new JsonArray (scored.Select (h => (JsonNode) HoleJson (round, h)).ToArray ()),
                };
                if (points)
                    json ["TotalPoints"] = scored.Sum (round.Points);
                return (JsonNode) json;
            }).ToList ();
        }
    }
}
