// Stand-in for the scoring service's golf outings (/api/v2/scoring/golfOutings): outings are set up
// outside the apps, so the invented ones are in Data/compete.json (course, tee time, organiser,
// invitees by email). Each outing has one round: its golfers' player rounds (the organiser's first,
// then each invitee's, in tee groups of the outing's group size) are made on one shared scorecard
// when the outing is first read. A golfer whose account has an invitee's email receives the outing's
// invite, declines it, or joins the round and accepts it.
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
        static IEnumerable<JsonObject> Outings => ((JsonArray) data ["golfOutings"]).Cast<JsonObject> ();

        static void MapOutings (RouteGroupBuilder booking)
        {
            const string path = "/api/v2/scoring/golfOutings";
            booking.MapGet (path + "/{outingId:int}/rounds/{roundId:int}", (int outingId, int roundId) =>
                Outings.FirstOrDefault (o => (int) o ["GolfOutingId"] == outingId && (int) o ["GolfOutingRoundId"] == roundId) is JsonObject outing
                    ? Social.Ok (OutingRoundJson (outing, true)) : Social.Fail ("No such golf outing round.", 404));
            booking.MapPatch (path + "/{outingId:int}/invites/accept", (int outingId, HttpContext context) => {
                var caller = Social.Caller (context);
                var mine = InvitesFor (3, outingId, caller);
                if (mine.Count == 0)
                    return Social.Fail ("No invite to this golf outing.", 404);
                lock (Social.Lock) {
                    mine.ForEach (i => i.Status = 1);
                    rounds.Where (r => r.OutingId == outingId && r.Player == caller).ToList ().ForEach (r => r.Accepted = true);
                }
                return Social.Ok ();
            });
        }

        /// <summary>The invites of the outings that list the person's email, made when first asked for.</summary>
        static void InviteToOutings (Social.Person person)
        {
            foreach (var outing in Outings.Where (o => ((JsonArray) o ["Invitees"]).Any (e => string.Equals ((string) e, person.Email, System.StringComparison.OrdinalIgnoreCase)))) {
                var id = (int) outing ["GolfOutingId"];
                if (!invites.Any (i => i.Type == 3 && i.ReferenceId == id && IsFor (i, person)))
                    invites.Add (new Invite { Id = nextInviteId++, Type = 3, ReferenceId = id, Invitee = person, Email = person.Email, Sender = Social.PersonOf ((string) outing ["Organiser"] ["Email"]) });
            }
        }

        /// <summary>The outing round's player rounds, made when first asked for.</summary>
        static List<Round> OutingRounds (JsonObject outing)
        {
            var id = (int) outing ["GolfOutingId"];
            lock (Social.Lock) {
                if (!rounds.Any (r => r.OutingId == id)) {
                    var emails = ((JsonArray) outing ["Invitees"]).Select (e => (string) e).Prepend ((string) outing ["Organiser"] ["Email"]).ToList ();
                    Round first = null;
                    for (var i = 0; i < emails.Count; i++) {
                        // The organiser plays without an account, under the name the data file gives.
                        var round = NewRound (Social.PersonOf (emails [0]), i == 0 ? null : Social.PersonOf (emails [i]), new JsonObject {
                            ["GolfCourseId"] = (int) outing ["CourseId"], ["TeeTimeUtc"] = outing ["TeeTimeUtc"].DeepClone (),
                            ["HandicapPercentage"] = (int) outing ["HandicapPercentage"], ["TeeGroupId"] = i / (int) outing ["GroupSize"] + 1,
                        });
                        first ??= round;
                        round.OutingId = id;
                        round.Email = emails [i];
                        round.Accepted = round == first;
                        round.SharedScorecardId = first.Id;
                        round.ParentId = round == first ? null : first.Id;
                    }
                    first.DisplayName = (string) outing ["Organiser"] ["FirstName"] + " " + (string) outing ["Organiser"] ["LastName"];
                }
                return Group (rounds.First (r => r.OutingId == id).SharedScorecardId.Value);
            }
        }

        /// <summary>The organiser as a customer, named as the data file names them.</summary>
        static JsonObject Organiser (JsonObject outing)
        {
            var organiser = Social.Customer (Social.PersonOf ((string) outing ["Organiser"] ["Email"]));
            organiser ["FirstName"] = (string) outing ["Organiser"] ["FirstName"];
            organiser ["LastName"] = (string) outing ["Organiser"] ["LastName"];
            return organiser;
        }

        static JsonObject OutingRoundJson (JsonObject outing, bool detail)
        {
            var group = OutingRounds (outing);
            var json = new JsonObject {
                ["GolfOutingRoundId"] = (int) outing ["GolfOutingRoundId"], ["GolfCourseSummary"] = Course (group [0].Course), ["Status"] = 1,
                ["HandicapPercentage"] = (int) outing ["HandicapPercentage"], ["CreatedBy"] = Organiser (outing), ["TeeTimeUtc"] = outing ["TeeTimeUtc"].DeepClone (),
                ["NumberOfTeeGroups"] = group.Select (r => r.TeeGroupId).Distinct ().Count (), ["NumberOfActivePlayers"] = group.Count (r => r.Accepted),
                ["NumberOfSideGames"] = SideGamesOf (group [0].Id).Count,
            };
            if (detail)
                json ["PlayerRounds"] = new JsonArray (group.Select (r => (JsonNode) RoundJson (r)).ToArray ());
            return json;
        }

        /// <summary>The outing as its invite carries it, with its one round.</summary>
        static JsonObject OutingJson (int outingId)
        {
            var outing = Outings.First (o => (int) o ["GolfOutingId"] == outingId);
            var group = OutingRounds (outing);
            return new JsonObject {
                ["GolfOutingId"] = outingId, ["CreatedBy"] = Organiser (outing), ["Title"] = (string) outing ["Title"], ["Status"] = 2, ["CreatedOnUtc"] = group [0].Created,
                ["MaxPlayerCount"] = group.Count, ["NumberOfActivePlayers"] = group.Count (r => r.Accepted), ["NumberOfRounds"] = 1,
                ["RoundSummariesPaginated"] = Social.Page (new JsonNode [] { OutingRoundJson (outing, false) }, 1, 20),
            };
        }
    }
}
