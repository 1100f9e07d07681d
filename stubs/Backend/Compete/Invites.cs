// Stand-in for the invite service (/api/v2/compete/competitions/.../invites, /api/v2/invite) and the
// Compete notification count: invites are kept as a competition's golfers send them, to a customer
// or an email; the invitee sees them received, ignores or declines them, and accepts them by joining
// the competition (or by accepting their round of a shared scorecard); the sender revokes them.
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
        public class Invite
        {
            public int Id, Type, ReferenceId, Status;
            public Social.Person Invitee, Sender;
            public string Email;
            public bool Ignored, Revoked;
            public DateTime Created = DateTime.UtcNow;
        }

        static readonly List<Invite> invites = new List<Invite> ();
        static int nextInviteId = 1;

        static bool IsFor (Invite invite, Social.Person person) => person != null && !invite.Revoked && (invite.Invitee == person || string.Equals (invite.Email, person.Email, StringComparison.OrdinalIgnoreCase));

        static List<Invite> InvitesFor (int type, int referenceId, Social.Person person)
        {
            lock (Social.Lock)
                return invites.Where (i => i.Type == type && i.ReferenceId == referenceId && IsFor (i, person)).ToList ();
        }

        static bool Invited (Competition competition, Social.Person person) => InvitesFor (1, competition.Id, person).Any (i => i.Status != 2);

        static JsonObject InviteJson (Invite invite, Social.Person viewer)
        {
            var json = new JsonObject {
                ["InviteId"] = invite.Id, ["InviteType"] = invite.Type, ["InviteeCustomer"] = Social.Customer (invite.Invitee), ["InviteeEmail"] = invite.Email ?? invite.Invitee?.Email,
                ["Status"] = invite.Status, ["CreatedOnUtc"] = invite.Created, ["ModifiedOnUtc"] = invite.Created,
                ["SentBy"] = new JsonArray (new JsonObject { ["Customer"] = Social.Customer (invite.Sender), ["CreatedOnUtc"] = invite.Created, ["Suppressed"] = false, ["Revoked"] = invite.Revoked }),
            };
            if (invite.Type == 1 && Find (invite.ReferenceId) is Competition competition) {
                json ["CompetitionSummary"] = Detail (competition, viewer);
                json ["ExpiresOnDateTimeUtc"] = competition.Detail ["EntryCutoffComputedUtc"]?.DeepClone ();
            }
            if (invite.Type == 3) {
                json ["SentBy"] [0] ["Customer"] = Organiser (Outings.First (o => (int) o ["GolfOutingId"] == invite.ReferenceId));
                json ["GolfOutingDetail"] = OutingJson (invite.ReferenceId);
                json ["ExpiresOnDateTimeUtc"] = json ["GolfOutingDetail"] ["RoundSummariesPaginated"] ["Items"] [0] ["TeeTimeUtc"].DeepClone ();
            }
            if (invite.Type == 2) {
                var group = Group (invite.ReferenceId);
                var mine = group.FirstOrDefault (r => r.Player == viewer);
                json ["SharedScorecardId"] = invite.ReferenceId;
                json ["InviteePlayerRoundId"] = mine?.Id;
                json ["PlayerRoundIsAccepted"] = mine?.Accepted ?? false;
                if (group.Count > 0) {
                    json ["CreatedByCustomer"] = Social.Customer (group [0].Creator);
                    json ["GolfCourse"] = Course (group [0].Course);
                    json ["HandicapPercentage"] = group [0].HandicapPercentage;
                    json ["SharedScorecardGameStatus"] = group.All (r => r.Finalized) ? 5 : group.Any (r => r.Scored.Count > 0) ? 3 : 1;
                }
            }
            return json;
        }

        /// <summary>The ints of a query value given repeated or comma-separated.</summary>
        static List<int> Ints (HttpContext context, string name) =>
            context.Request.Query [name].SelectMany (s => s.Split (',')).Select (s => int.TryParse (s, out var v) ? v : -1).Where (v => v >= 0).ToList ();

        static void MapInvites (RouteGroupBuilder booking)
        {
            const string path = "/api/v2/compete/competitions";
            booking.MapPost (path + "/{id:int}/invites", async (int id, HttpContext context) => {
                var caller = Social.Caller (context);
                if (Find (id) is not Competition competition || caller == null)
                    return Social.Fail ("No such competition.", 404);
                // A public competition is shared by anyone; otherwise by its creator, or its golfers where it allows them.
                if (competition.Creator != caller && (int) competition.Detail ["CompetitionVisibility"] != 1
                    && !((bool?) competition.Detail ["AllowNonAdminInvites"] == true && competition.Entries.Any (e => e.Person == caller)))
                    return Social.Fail ("Only the competition's creator can invite golfers.", 403);
                var request = await Social.Body (context);
                var sent = new List<Invite> ();
                lock (Social.Lock) {
                    foreach (var customerId in request ["CustomerIds"] as JsonArray ?? new JsonArray ())
                        if (Social.ByCustomerId ((string) customerId) is Social.Person person)
                            sent.Add (new Invite { Invitee = person });
                    foreach (var email in request ["EmailAddresses"] as JsonArray ?? new JsonArray ())
                        sent.Add (new Invite { Email = (string) email, Invitee = Social.Everyone ().FirstOrDefault (p => string.Equals (p.Email, (string) email, StringComparison.OrdinalIgnoreCase)) });
                    foreach (var invite in sent) {
                        invite.Id = nextInviteId++;
                        invite.Type = 1;
                        invite.ReferenceId = id;
                        invite.Sender = caller;
                        invites.Add (invite);
                    }
                }
                return Social.Ok (new JsonArray (sent.Select (i => (JsonNode) InviteJson (i, caller)).ToArray ()));
            });
            booking.MapGet (path + "/{id:int}/invites", (int id, HttpContext context) => {
                var caller = Social.Caller (context);
                List<Invite> all;
                lock (Social.Lock)
                    all = invites.Where (i => i.Type == 1 && i.ReferenceId == id && !i.Revoked).ToList ();
                var status = context.Request.Query ["statusFilter"].ToString ();
                var page = Social.Page (all.Where (i => status == "" || i.Status.ToString () == status).Select (i => (JsonNode) InviteJson (i, caller)), Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 20));
                page ["Aggregates"] = new JsonObject { ["Pending"] = all.Count (i => i.Status == 0), ["Accepted"] = all.Count (i => i.Status == 1), ["Declined"] = all.Count (i => i.Status == 2) };
                return Social.Ok (page);
            });
            booking.MapGet (path + "/invites/received", (HttpContext context) => {
                var caller = Social.Caller (context);
                var status = context.Request.Query ["statusFilter"].ToString ();
                return Social.Ok (Social.Page (Received (caller, new List<int> { 1 }).Where (i => status == "" || i.Status.ToString () == status).Select (i => (JsonNode) InviteJson (i, caller)),
                    Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 20)));
            });
            booking.MapGet (path + "/{id:int}/invites/sent", (int id, HttpContext context) => {
                var caller = Social.Caller (context);
                lock (Social.Lock)
                    return Social.Ok (new JsonArray (invites.Where (i => i.Type == 1 && i.ReferenceId == id && i.Sender == caller && !i.Revoked).Select (i => (JsonNode) InviteJson (i, caller)).ToArray ()));
            });
            booking.MapGet (path + "/{id:int}/invites/received", (int id, HttpContext context) => {
                var caller = Social.Caller (context);
                var invite = InvitesFor (1, id, caller).LastOrDefault ();
                return invite == null ? Social.Fail ("No invite.", 404) : Social.Ok (InviteJson (invite, caller));
            });
            booking.MapPatch (path + "/{id:int}/invites/ignore", (int id, HttpContext context) => Answer (1, id, context, i => i.Ignored = true));
            booking.MapPatch (path + "/{id:int}/invites/decline", (int id, HttpContext context) => Answer (1, id, context, i => i.Status = 2));
            booking.MapDelete (path + "/{id:int}/invites/sent/customer/{customerId}", (int id, string customerId, HttpContext context) =>
                Revoke (1, id, context, i => string.Equals (i.Invitee?.CustomerId.ToString (), customerId, StringComparison.OrdinalIgnoreCase)));
            booking.MapDelete (path + "/{id:int}/invites/sent/email/{email}", (int id, string email, HttpContext context) =>
                Revoke (1, id, context, i => string.Equals (i.Email ?? i.Invitee?.Email, email, StringComparison.OrdinalIgnoreCase)));

            booking.MapGet ("/api/v2/invite/received", (HttpContext context) => {
                var caller = Social.Caller (context);
                var statuses = Ints (context, "statusFilter");
                var found = Received (caller, Ints (context, "inviteTypeFilter"))
                    .Where (i => statuses.Count == 0 || statuses.Contains (i.Status))
                    .Where (i => context.Request.Query ["includeExpired"] == "true" || i.Type != 1 || Find (i.ReferenceId)?.Status == 0);
                return Social.Ok (Social.Page (found.Select (i => (JsonNode) InviteJson (i, caller)), Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 20)));
            });
            booking.MapGet ("/api/v2/invite/received/type/{type}/{referenceId:int}", (string type, int referenceId, HttpContext context) => {
                var caller = Social.Caller (context);
                var invite = InvitesFor (TypeOf (type), referenceId, caller).LastOrDefault ();
                return invite == null ? Social.Fail ("No invite.", 404) : Social.Ok (InviteJson (invite, caller));
            });
            booking.MapGet ("/api/v2/invite/type/{typeName}/{referenceId:int}/invites", (string typeName, int referenceId, HttpContext context) => {
                var type = TypeOf (typeName);
                var caller = Social.Caller (context);
                var statuses = Ints (context, "statusFilter");
                List<Invite> found;
                lock (Social.Lock)
                    found = invites.Where (i => i.Type == type && i.ReferenceId == referenceId && !i.Revoked && (statuses.Count == 0 || statuses.Contains (i.Status))).ToList ();
                return Social.Ok (Social.Page (found.Select (i => (JsonNode) InviteJson (i, caller)), Social.Query (context, "page", 1), Social.Query (context, "recordsPerPage", 20)));
            });
            booking.MapPatch ("/api/v2/invite/received/type/{type}/{referenceId:int}/ignore", (string type, int referenceId, HttpContext context) => Answer (TypeOf (type), referenceId, context, i => i.Ignored = true));
            booking.MapPatch ("/api/v2/invite/received/type/{type}/{referenceId:int}/decline", (string type, int referenceId, HttpContext context) => Answer (TypeOf (type), referenceId, context, i => i.Status = 2));
            booking.MapDelete ("/api/v2/invite/sent/type/{type}/customer/{customerId}", (string type, string customerId, HttpContext context) =>
                Revoke (TypeOf (type), Social.Query (context, "referenceId", 0), context, i => string.Equals (i.Invitee?.CustomerId.ToString (), customerId, StringComparison.OrdinalIgnoreCase)));
            booking.MapDelete ("/api/v2/invite/sent/type/{type}/email/{email}", (string type, string email, HttpContext context) =>
                Revoke (TypeOf (type), Social.Query (context, "referenceId", 0), context, i => string.Equals (i.Email ?? i.Invitee?.Email, email, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>An invite type as the route names it: its number, or its name in the app's InviteType (with its aliases).</summary>
        static int TypeOf (string type) => int.TryParse (type, out var number) ? number
            : type.Contains ("Outing") ? 3 : type.Contains ("Group") || type.Contains ("Scorecard") ? 2 : type.Contains ("Competition") ? 1 : 0;

        /// <summary>The invites a person has received (competition invites and the shared scorecards others put them on), not ignored.</summary>
        static List<Invite> Received (Social.Person person, List<int> types)
        {
            if (person == null)
                return new List<Invite> ();
            lock (Social.Lock) {
                InviteToOutings (person);
                foreach (var round in rounds.Where (r => r.Player == person && r.Creator != person && !r.Deleted && r.SharedScorecardId != null && r.OutingId == null))
                    if (!invites.Any (i => i.Type == 2 && i.ReferenceId == round.SharedScorecardId && i.Invitee == person))
                        invites.Add (new Invite { Id = nextInviteId++, Type = 2, ReferenceId = round.SharedScorecardId.Value, Invitee = person, Sender = round.Creator, Created = round.Created });
                foreach (var invite in invites.Where (i => i.Type == 2 && i.Invitee == person))
                    invite.Status = Group (invite.ReferenceId).FirstOrDefault (r => r.Player == person) is Round mine ? (mine.Accepted ? 1 : invite.Status) : 2;
                return invites.Where (i => IsFor (i, person) && !i.Ignored && (types.Count == 0 || types.Contains (i.Type))).OrderByDescending (i => i.Created).ToList ();
            }
        }

        static IResult Answer (int type, int referenceId, HttpContext context, Action<Invite> answer)
        {
            var mine = InvitesFor (type, referenceId, Social.Caller (context));
            if (mine.Count == 0)
                return Social.Fail ("No invite.", 404);
            lock (Social.Lock)
                mine.ForEach (answer);
            return Social.Ok ();
        }

        static IResult Revoke (int type, int referenceId, HttpContext context, Func<Invite, bool> which)
        {
            var caller = Social.Caller (context);
            lock (Social.Lock) {
                var found = invites.Where (i => i.Type == type && i.ReferenceId == referenceId && i.Sender == caller && which (i)).ToList ();
                if (found.Count == 0)
                    return Social.Fail ("No such invite.", 404);
                found.ForEach (i => i.Revoked = true);
            }
            return Social.Ok ();
        }

        /// <summary>What the caller has not answered: pending invites and friend requests.</summary>
        public static int Unanswered (Social.Person person) =>
            person == null ? 0 : Received (person, new List<int> ()).Count (i => i.Status == 0) + Social.RequestsTo (person, 1).Count;
    }
}
