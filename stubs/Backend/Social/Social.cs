// Stand-in for the social service (profiles, friends, privacy, reservation invites; /social and /api/v1/customer on api.booking.example), the activity feed (activity.example) and device registration (notifications.example), shared by both apps: their routes, kept state and data file.
// Profiles are the kept accounts; friend suggestions are the other accounts; friend requests are
// kept as sent and answered; the activity feed lists what golfers did as the server sees it (friend
// requests sent and answered, tee times booked and cancelled, reservation invites, rounds scored) and
// what the apps post, each in the feeds of the golfers it names, newest first (the feed's models
// carry no likes or comments); Compete's in-app notification count is the invites
// and friend requests not yet answered, and its notification feed is empty (nothing here makes
// notifications); the feedback email is kept and answered sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace Backend
{
    public static partial class Social
    {
        static readonly JsonNode data = Hosts.Data ("social.json");
        static readonly List<JsonObject> reservationInvites = new List<JsonObject> ();
        static readonly List<JsonObject> activities = new List<JsonObject> ();
        static readonly List<JsonObject> follows = new List<JsonObject> ();
        static readonly Dictionary<string, JsonObject> devices = new Dictionary<string, JsonObject> (StringComparer.OrdinalIgnoreCase);
        static readonly List<JsonNode> emails = new List<JsonNode> ();
        static int nextInviteId = 1, nextActivityId = 1;

        public static void Map (WebApplication app)
        {
            var booking = Hosts.For (app, Hosts.Booking);
            MapCustomerFriends (booking);
            MapProfiles (booking);
            MapFriendRequests (booking);
            MapReservationInvites (booking);
            MapActivityFeed (Hosts.For (app, Hosts.Activity).MapGroup ("/api/v1"));

            var notifications = Hosts.For (app, Hosts.Notifications);
            notifications.MapPost ("/api/DeviceRegistration", async (HttpContext context) => {
                var caller = Caller (context);
                var device = (await Body (context)) ["Device"]?.DeepClone () as JsonObject ?? new JsonObject ();
                var app = context.Request.Query ["AppID"].ToString ();
                lock (Lock)
                    devices [(caller?.Email ?? "") + "|" + app + "|" + (string) device ["DeviceID"]] = device;
                return Results.Json (Devices (caller, app));
            });
            notifications.MapDelete ("/api/DeviceRegistration", (HttpContext context) => {
                var caller = Caller (context);
                lock (Lock)
                    return Results.Json (devices.Remove ((caller?.Email ?? "") + "|" + context.Request.Query ["AppID"] + "|" + context.Request.Query ["DeviceID"]));
            });
            notifications.MapGet ("/api/DeviceRegistration", (HttpContext context) => Results.Json (Devices (Caller (context), context.Request.Query ["AppID"].ToString ())));

            booking.MapPost ("/notifications/email", async (HttpContext context) => {
                var email = await Body (context);
                lock (Lock)
                    emails.Add (email);
                return Results.Json (new JsonObject { ["Id"] = Guid.NewGuid ().ToString (), ["Type"] = "email", ["Status"] = "sent", ["Source"] = "feedback" });
            });
            booking.MapGet ("/compete/unseen-unread-count", (HttpContext context) => {
                var count = Compete.Unanswered (Caller (context));
                return Results.Json (new JsonObject { ["UnSeen"] = count, ["UnRead"] = count });
            });
            booking.MapGet ("/compete/feed", () => Results.Json (new JsonArray ()));
            booking.MapPost ("/compete/mark-all-read", () => Results.Ok ());
            booking.MapPost ("/compete/mark-all-seen", () => Results.Ok ());
            booking.MapPost ("/compete/mark-seen", () => Results.Ok ());
        }

        static JsonObject Devices (Person caller, string app)
        {
            lock (Lock)
                return new JsonObject {
                    ["AppList"] = new JsonArray (new JsonObject {
                        ["AppID"] = app, ["Active"] = true, ["CreatedOn"] = DateTime.UtcNow,
                        ["DeviceList"] = new JsonArray (devices.Where (d => d.Key.StartsWith ((caller?.Email ?? "") + "|" + app + "|")).Select (d => (JsonNode) d.Value.DeepClone ()).ToArray ()),
                    }),
                };
        }

        /// <summary>The kept accounts other than the caller's.</summary>
        static IEnumerable<Person> Others (Person caller) => Everyone ().Where (p => p != caller && p.Account != null);

        static IEnumerable<Person> Suggestions (Person caller) => Others (caller).Where (p => Request (caller, p) is not FriendRequest r || r.Status > 2)
            .Where (p => !caller.RejectedSuggestions.Contains (p.Email));

        /// <summary>Compete's friends (/api/v1/customer), in Graph response wrappers and customer ids.</summary>
        static void MapCustomerFriends (RouteGroupBuilder booking)
        {
            const string path = "/api/v1/customer/friends";
            booking.MapPut (path + "/add/{customerId}", (string customerId, HttpContext context) => {
                var caller = Caller (context);
                if (caller == null || ByCustomerId (customerId) is not Person other || other == caller)
                    return Fail ("No such golfer.", 404);
                return Ok (CustomerRequest (SendOrAccept (caller, other), caller));
            });
            booking.MapDelete (path + "/{customerId}", (string customerId, HttpContext context) => {
                if (Caller (context) is not Person caller || ByCustomerId (customerId) is not Person other)
                    return Fail ("No such golfer.", 404);
                Unfriend (caller, other);
                return Ok ();
            });
            booking.MapGet (path, (HttpContext context) => {
                var caller = Caller (context);
                var friends = caller == null ? new List<Person> () : FriendsOf (caller).OrderBy (p => p.LastName).ThenBy (p => p.FirstName).ToList ();
                if (Query (context, "sortDirection", 0) == 1)
                    friends.Reverse ();
                return Ok (Page (friends.Select (p => (JsonNode) Customer (p, caller)), Query (context, "page", 1), Query (context, "recordsPerPage", 50)));
            });
            booking.MapDelete (path + "/requests/received/{customerId}", (string customerId, HttpContext context) => Answer (context, customerId, 3));
            booking.MapPut (path + "/requests/received/{customerId}", (string customerId, HttpContext context) => Answer (context, customerId, 2));
            booking.MapGet (path + "/requests/received", (HttpContext context) => {
                var caller = Caller (context);
                var filter = context.Request.Query ["statusFilter"].ToString ();
                var status = int.TryParse (filter, out var s) ? s : filter switch { "Accepted" => 2, "Declined" => 3, "Revoked" => 4, _ => 1 };
                var received = caller == null ? new List<FriendRequest> () : RequestsTo (caller, status);
                return Ok (Page (received.OrderByDescending (r => r.Created).Select (r => (JsonNode) CustomerRequest (r, caller)), Query (context, "page", 1), Query (context, "recordsPerPage", 50)));
            });
            booking.MapGet (path + "/suggestions", (HttpContext context) => {
                var caller = Caller (context);
                var suggested = caller == null ? Enumerable.Empty<Person> () : Suggestions (caller);
                return Ok (Page (suggested.Select (p => (JsonNode) Customer (p, caller)), Query (context, "page", 1), Query (context, "recordsPerPage", 20)));
            });
            booking.MapPost (path + "/suggestions/reject", async (HttpContext context) => {
                var caller = Caller (context);
                if (caller == null || ByCustomerId ((string) (await Body (context)) ["RejectedCustomerId"]) is not Person other)
                    return Fail ("No such golfer.", 404);
                lock (Lock)
                    caller.RejectedSuggestions.Add (other.Email);
                return Ok ();
            });
            booking.MapGet ("/api/v1/customer/profile/{customerId}/detail", (string customerId, HttpContext context) => {
                if (ByCustomerId (customerId) is not Person person)
                    return Fail ("No such golfer.", 404);
                var detail = Customer (person, Caller (context));
                detail ["ProfileId"] = person.ProfileId;
                detail ["ProfileAttributes"] = new JsonObject (person.Attributes.Select (a => new KeyValuePair<string, JsonNode> ((string) a ["Description"] ?? "", (string) a ["Value"])).GroupBy (a => a.Key).Select (g => g.Last ()));
                if (Compete.LinkedGolfer (person) != null)
                    detail ["PrimaryHandicap"] = new JsonObject { ["HandicapValue"] = Compete.HandicapIndex, ["HandicapProviderId"] = 1, ["IsPrimary"] = true, ["HandicapIndexDisplay"] = Compete.HandicapIndex.ToString ("0.0") };
                return Ok (detail);
            });
        }

        static IResult Answer (HttpContext context, string customerId, int status)
        {
            var caller = Caller (context);
            if (caller == null || ByCustomerId (customerId) is not Person other)
                return Fail ("No such golfer.", 404);
            lock (Lock) {
                var request = RequestsTo (caller, 1).FirstOrDefault (r => string.Equals (r.From, other.Email, StringComparison.OrdinalIgnoreCase));
                if (request == null)
                    return Fail ("No friend request from this golfer.", 404);
                Answered (request, status);
            }
            return Ok ();
        }

        static JsonObject CustomerRequest (FriendRequest request, Person viewer) => new JsonObject {
            ["SenderCustomerProfile"] = Customer (PersonOf (request.From), viewer), ["RecipientCustomerProfile"] = Customer (PersonOf (request.To), viewer),
            ["Status"] = request.Status, ["CreatedOnDateTimeUtc"] = request.Created,
        };

        /// <summary>A social profile as ProfileDetails reads it, its relationship as the viewer sees it.</summary>
        static JsonObject Profile (Person person, Person viewer)
        {
            var request = viewer != null && viewer != person ? Request (viewer, person) : null;
            var relationship = request == null ? 0 : request.Status == 2 ? 1 : request.Status != 1 ? 0 : Is (request, viewer, person) ? 2 : 3;
            var isPrivate = Setting (person, 8) != 5;
            return new JsonObject {
                ["ProfileId"] = person.ProfileId, ["ProfileTypeId"] = 1, ["ReferenceId"] = person.ProfileId, ["AvatarUrl"] = person.AvatarUrl, ["Email"] = person.Email,
                ["Name"] = (person.FirstName + " " + person.LastName).Trim (), ["NickName"] = person.NickName, ["FirstName"] = person.FirstName, ["LastName"] = person.LastName,
                ["Location"] = new JsonObject { ["City"] = (string) person.Account? ["Address"]? ["City"], ["State"] = (string) person.Account? ["Address"]? ["StateProvinceCode"], ["Zip"] = (string) person.Account? ["Address"]? ["PostalCode"] },
                ["FriendRequestsAccepted"] = Setting (person, 6) == 1, ["IsPrivate"] = isPrivate,
                ["Relationship"] = new JsonObject { ["Data"] = relationship, ["IsException"] = false, ["IsPrivate"] = isPrivate },
                ["ProfileStatus"] = 1, ["Biography"] = person.Biography, ["FriendCount"] = FriendsOf (person).Count, ["ProfileAttributes"] = person.Attributes.DeepClone (),
            };
        }

        /// <summary>The value a person chose for a privacy setting, or its default.</summary>
        static int Setting (Person person, int settingId)
        {
            lock (Lock)
                if (person.Privacy.TryGetValue (settingId, out var value))
                    return value;
            return (int?) ((JsonArray) data ["privacySettings"]).FirstOrDefault (s => (int) s ["SettingId"] == settingId)? ["SettingDefaultValueId"] ?? 0;
        }

        /// <summary>A page as the social models' PaginationWrapper reads it.</summary>
        static JsonObject Wrapper (IEnumerable<JsonNode> items, HttpContext context)
        {
            var page = Page (items, Query (context, "page", 1), Query (context, "results-per-page", 20));
            page ["Page"] = page ["Paging"] ["Page"].DeepClone ();
            page ["RecordsPerPage"] = page ["Paging"] ["RecordsPerPage"].DeepClone ();
            return page;
        }

        static JsonArray List (IEnumerable<Person> people, Person viewer, HttpContext context)
        {
            var page = Page (people.Select (p => (JsonNode) Profile (p, viewer)), Query (context, "page", 1), Query (context, "results-per-page", 20));
            return (JsonArray) page ["Items"].DeepClone ();
        }

        static void MapProfiles (RouteGroupBuilder booking)
        {
            booking.MapGet ("/social/profiles/by/type/{typeId:long}/reference-id/{referenceId:long}", (long typeId, long referenceId, HttpContext context) =>
                ByProfileId (referenceId) is Person person ? Results.Json (Profile (person, Caller (context))) : Results.NotFound ());
            booking.MapGet ("/social/profiles/by/type/customer/{customerId}", (string customerId, HttpContext context) =>
                (ByCustomerId (customerId) ?? (string.Equals (customerId, Caller (context)?.Email, StringComparison.OrdinalIgnoreCase) ? Caller (context) : null)) is Person person
                    ? Results.Json (Profile (person, Caller (context))) : Results.NotFound ());
            booking.MapGet ("/social/profiles", (HttpContext context) => {
                var ids = context.Request.Query ["ids"].SelectMany (s => s.Split (',')).Select (s => long.TryParse (s, out var id) ? id : 0).ToList ();
                return Results.Json (new JsonArray (ids.Select (ByProfileId).Where (p => p != null).Select (p => (JsonNode) Profile (p, Caller (context))).ToArray ()));
            });
            booking.MapPost ("/social/profiles", async (HttpContext context) => {
                var caller = Caller (context);
                if (caller == null)
                    return Results.Unauthorized ();
                Update (caller, await Body (context));
                return Results.Ok ();
            });
            booking.MapPut ("/social/profiles/{profileId:long}", async (long profileId, HttpContext context) => {
                var caller = Caller (context);
                if (caller == null || caller.ProfileId != profileId)
                    return Results.Unauthorized ();
                Update (caller, await Body (context));
                return Results.Ok ();
            });
            booking.MapGet ("/social/profiles/{profileId:long}", (long profileId, HttpContext context) =>
                ByProfileId (profileId) is Person person ? Results.Json (Profile (person, Caller (context))) : Results.NotFound ());
            booking.MapGet ("/social/profiles/search", (HttpContext context) => {
                var caller = Caller (context);
                var text = context.Request.Query ["search-text"].ToString ().Trim ();
                var found = Everyone ().Where (p => p != caller && p.Account != null && text != ""
                    && ((p.FirstName + " " + p.LastName).Contains (text, StringComparison.OrdinalIgnoreCase) || p.Email.Contains (text, StringComparison.OrdinalIgnoreCase)));
                return Results.Json (List (found, caller, context));
            });
            booking.MapGet ("/social/profiles/{profileId:long}/friend-suggestions", (long profileId, HttpContext context) =>
                ByProfileId (profileId) is Person person ? Results.Json (Wrapper (Suggestions (person).Select (p => (JsonNode) Profile (p, person)), context)) : Results.NotFound ());
            booking.MapDelete ("/social/profiles/{profileId:long}/friend-suggestions/{rejectedId:long}", (long profileId, long rejectedId) => {
                if (ByProfileId (profileId) is not Person person || ByProfileId (rejectedId) is not Person rejected)
                    return Results.NotFound ();
                lock (Lock)
                    person.RejectedSuggestions.Add (rejected.Email);
                return Results.Ok ();
            });
            booking.MapGet ("/social/profiles/{profileId:long}/friends", (long profileId, HttpContext context) =>
                ByProfileId (profileId) is Person person ? Results.Json (Wrapper (FriendsOf (person).Select (p => (JsonNode) Profile (p, Caller (context))), context)) : Results.NotFound ());
            booking.MapDelete ("/social/profiles/{profileId:long}/friends/{friendId:long}", (long profileId, long friendId) => {
                if (ByProfileId (profileId) is not Person person || ByProfileId (friendId) is not Person friend)
                    return Results.NotFound ();
                Unfriend (person, friend);
                return Results.Ok ();
            });
            booking.MapGet ("/social/privacy-settings/options", (HttpContext context) => {
                var caller = Caller (context);
                var options = (JsonArray) data ["privacySettings"].DeepClone ();
                foreach (var option in options)
                    option ["UserSelectedValue"] = caller == null ? (int) option ["SettingDefaultValueId"] : Setting (caller, (int) option ["SettingId"]);
                return Results.Json (options);
            });
            booking.MapGet ("/social/profiles/{profileId:long}/privacy-settings", (long profileId) =>
                ByProfileId (profileId) is Person person
                    ? Results.Json (new JsonArray (((JsonArray) data ["privacySettings"]).Select (s => (JsonNode) new JsonObject { ["Id"] = (int) s ["SettingId"], ["Value"] = Setting (person, (int) s ["SettingId"]) }).ToArray ()))
                    : Results.NotFound ());
            booking.MapPut ("/social/profiles/{profileId:long}/privacy-settings", async (long profileId, HttpContext context) => {
                var caller = Caller (context);
                if (caller == null || caller.ProfileId != profileId)
                    return Results.Unauthorized ();
                foreach (var setting in (await Body (context)) as JsonArray ?? new JsonArray ())
                    lock (Lock)
                        caller.Privacy [(int) setting ["SettingId"]] = (int) setting ["SettingDataValueId"];
                return Results.Ok ();
            });
        }

        static void Update (Person person, JsonNode profile)
        {
            lock (Lock) {
                person.Biography = (string) profile ["Biography"] ?? person.Biography;
                person.AvatarUrl = (string) profile ["AvatarUrl"] ?? person.AvatarUrl;
                person.NickName = (string) profile ["NickName"] ?? person.NickName;
                if (profile ["ProfileAttributes"] is JsonArray attributes)
                    person.Attributes = (JsonArray) attributes.DeepClone ();
            }
        }

        /// <summary>The social service's friend requests (/social), by profile ids.</summary>
        static void MapFriendRequests (RouteGroupBuilder booking)
        {
            booking.MapPost ("/social/friend-requests", async (HttpContext context) => {
                var caller = Caller (context);
                if (caller == null)
                    return Results.Unauthorized ();
                var request = await Body (context);
                var invitee = (string) request ["Invitee"];
                var to = (int?) request ["FriendRequestType"] == 1 && long.TryParse (invitee, out var id) ? ByProfileId (id)
                    : Everyone ().FirstOrDefault (p => string.Equals (p.Email, invitee, StringComparison.OrdinalIgnoreCase)) ?? (invitee?.Contains ('@') == true ? PersonOf (invitee) : null);
                if (to == null || to == caller)
                    return Results.NotFound ();
                if (Setting (to, 6) == 2 && !AreFriends (caller, to))
                    return Results.Json (new { Message = "This golfer does not accept friend requests." }, statusCode: StatusCodes.Status403Forbidden);
                return Results.Json (SocialRequest (SendOrAccept (caller, to)));
            });
            booking.MapGet ("/social/friend-requests/by/token/{token}", (string token) => {
                FriendRequest request;
                lock (Lock)
                    request = friendRequests.FirstOrDefault (r => r.Token == token);
                return request == null ? Results.NotFound () : Results.Json (SocialRequest (request));
            });
            booking.MapGet ("/social/profiles/{profileId:long}/friend-request", (long profileId, HttpContext context) => {
                var caller = Caller (context);
                var request = caller != null && ByProfileId (profileId) is Person other ? Request (caller, other) : null;
                return request == null ? Results.NotFound () : Results.Json (SocialRequest (request));
            });
            booking.MapGet ("/social/profiles/{profileId:long}/friend-requests", (long profileId, HttpContext context) => {
                if (ByProfileId (profileId) is not Person person)
                    return Results.NotFound ();
                var list = context.Request.Query ["type"] == "SentBy" ? RequestsFrom (person, 1) : RequestsTo (person, 1);
                return Results.Json (Wrapper (list.OrderByDescending (r => r.Created).Select (r => (JsonNode) SocialRequest (r)), context));
            });
            booking.MapPost ("/social/friend-requests/{id:long}/accept", (long id, HttpContext context) => AnswerRequest (id, context, 2));
            booking.MapPost ("/social/friend-requests/{id:long}/reject", (long id, HttpContext context) => AnswerRequest (id, context, 3));
        }

        static IResult AnswerRequest (long id, HttpContext context, int status)
        {
            var caller = Caller (context);
            lock (Lock) {
                var request = RequestById (id);
                if (request == null || request.Status != 1)
                    return Results.NotFound ();
                if (caller == null || !string.Equals (request.To, caller.Email, StringComparison.OrdinalIgnoreCase))
                    return Results.Unauthorized ();
                Answered (request, status);
            }
            return Results.Ok ();
        }

        static JsonObject SocialRequest (FriendRequest request)
        {
            var from = PersonOf (request.From);
            var to = PersonOf (request.To);
            return new JsonObject {
                ["FriendRequestId"] = request.Id, ["CreatedDate"] = request.Created, ["Status"] = request.Status, ["Token"] = request.Token,
                ["RequestorId"] = from.ProfileId, ["InviterProfile"] = Profile (from, to), ["InviteeProfileId"] = to.ProfileId, ["InviteeProfile"] = Profile (to, from),
                ["InviteeEmailAddress"] = to.Email,
            };
        }

        /// <summary>Invites to a tee-time reservation (the reservation itself is the course app's), to friends by profile or to emails.</summary>
        static void MapReservationInvites (RouteGroupBuilder booking)
        {
            booking.MapPost ("/social/reservation-invites", async (HttpContext context) => {
                var caller = Caller (context);
                if (caller == null)
                    return Results.Unauthorized ();
                var request = await Body (context);
                var invitees = (request ["Friends"] as JsonArray ?? new JsonArray ()).Select (f => ByProfileId ((long) f)).Where (p => p != null)
                    .Concat ((request ["EmailAddresses"] as JsonArray ?? new JsonArray ()).Select (e => PersonOf ((string) e)));
                int id;
                lock (Lock) {
                    id = nextInviteId++;
                    foreach (var invitee in invitees.Distinct ()) {
                        var invite = new JsonObject {
                            ["InviteId"] = id, ["InviteDetailId"] = reservationInvites.Count + 1, ["Inviter"] = caller.Email, ["Invitee"] = invitee.Email,
                            ["ReservationId"] = (long?) request ["ReservationId"] ?? 0, ["Status"] = 0, ["Dismissed"] = false, ["Sent"] = DateTime.UtcNow,
                        };
                        reservationInvites.Add (invite);
                        InviteActivity (invite, 4);
                    }
                }
                return Results.Json (id);
            });
            booking.MapGet ("/social/profile/{profileId:long}/reservation-invites/received", (long profileId, HttpContext context) =>
                ReservationInvites (context, i => (string) i ["Invitee"] == ByProfileId (profileId)?.Email && !(context.Request.Query ["hideDismissed"] == "true" && (bool) i ["Dismissed"])));
            booking.MapGet ("/social/profile/{profileId:long}/reservation-invites/sent", (long profileId, HttpContext context) =>
                ReservationInvites (context, i => (string) i ["Inviter"] == ByProfileId (profileId)?.Email));
            booking.MapGet ("/social/reservation-invites/{inviteId:long}/details", (long inviteId, HttpContext context) => ReservationInvites (context, i => (long) i ["InviteId"] == inviteId));
            booking.MapGet ("/social/reservation-invites/reservation-id/{reservationId:long}", (long reservationId, HttpContext context) => {
                JsonObject invite;
                lock (Lock)
                    invite = reservationInvites.LastOrDefault (i => (long) i ["ReservationId"] == reservationId);
                return invite == null ? Results.NotFound () : Results.Json (ReservationInvite (invite, Caller (context)));
            });
            booking.MapPost ("/social/reservation-invites/{inviteId:long}/accept", (long inviteId, HttpContext context) => ChangeInvite (inviteId, context, true, i => InviteActivity (i, 1, 1)));
            booking.MapPost ("/social/reservation-invites/{inviteId:long}/reject", (long inviteId, HttpContext context) => ChangeInvite (inviteId, context, true, i => InviteActivity (i, 2, 2)));
            booking.MapPost ("/social/reservation-invites/{inviteId:long}/dismiss", async (long inviteId, HttpContext context) => {
                var dismissed = (bool?) (await Body (context)) ["DismissedStatus"] ?? true;
                return ChangeInvite (inviteId, context, true, i => i ["Dismissed"] = dismissed);
            });
            booking.MapDelete ("/social/reservation-invites/{inviteId:long}/revoke-by-profile/{friendId:long}", (long inviteId, long friendId, HttpContext context) =>
                ChangeInvite (inviteId, context, false, i => { if ((string) i ["Invitee"] == ByProfileId (friendId)?.Email) InviteActivity (i, 3, 3); }));
            booking.MapDelete ("/social/reservation-invites/{inviteId:long}/revoke-by-invite-detail/{detailId:long}", (long inviteId, long detailId, HttpContext context) =>
                ChangeInvite (inviteId, context, false, i => { if ((long) i ["InviteDetailId"] == detailId) InviteActivity (i, 3, 3); }));
        }

        static IResult ReservationInvites (HttpContext context, Func<JsonObject, bool> which)
        {
            var status = context.Request.Query ["invite-status"].ToString ();
            List<JsonObject> found;
            lock (Lock)
                found = reservationInvites.Where (which).Where (i => status == "" || status.Split (',', '|').Contains (((int) i ["Status"]).ToString ())).ToList ();
            return Results.Json (Wrapper (found.OrderByDescending (i => (DateTime) i ["Sent"]).Select (i => (JsonNode) ReservationInvite (i, Caller (context))), context));
        }

        static JsonObject ReservationInvite (JsonObject invite, Person viewer)
        {
            var inviter = PersonOf ((string) invite ["Inviter"]);
            var invitee = PersonOf ((string) invite ["Invitee"]);
            return new JsonObject {
                ["InviteId"] = (int) invite ["InviteId"], ["InviteDetailId"] = (int) invite ["InviteDetailId"], ["InviterProfileId"] = inviter.ProfileId, ["InviterProfile"] = Profile (inviter, viewer),
                ["ReservationId"] = (long) invite ["ReservationId"], ["Reservation"] = new JsonObject { ["ReservationID"] = (long) invite ["ReservationId"] },
                ["InvitationSentDate"] = invite ["Sent"].DeepClone (), ["InviteeEmailAddress"] = invitee.Email, ["InviteeProfile"] = Profile (invitee, viewer),
                ["ReservationInviteStatus"] = (int) invite ["Status"],
            };
        }

        /// <summary>Changes the caller's own invites of that id: received ones (answered) or sent ones (revoked).</summary>
        static IResult ChangeInvite (long inviteId, HttpContext context, bool received, Action<JsonObject> change)
        {
            var caller = Caller (context);
            lock (Lock) {
                var mine = reservationInvites.Where (i => (long) i ["InviteId"] == inviteId && (string) i [received ? "Invitee" : "Inviter"] == caller?.Email).ToList ();
                if (mine.Count == 0)
                    return Results.NotFound ();
                mine.ForEach (change);
            }
            return Results.Ok ();
        }

        /// <summary>
        /// The activity feed: each user's feed lists the activities they take part in (as subject or target), newest first,
        /// as the feed words every item from its viewer's side ("You booked a round at ...").
        /// </summary>
        static void MapActivityFeed (RouteGroupBuilder activity)
        {
            foreach (var (route, action, type) in new [] { ("friend-requests", 4, 7), ("reservation-invites", 4, 6), ("facility-reviews", 5, 4), ("scores", 6, 5), ("rewards", 7, 8), ("reservations", 8, 3) })
                activity.MapPost ("/" + route, async (HttpContext context) => {
                    var request = (JsonObject) await Body (context);
                    Post (request, route, action, type);
                    return Results.Json (new JsonObject { ["IsSuccessful"] = true });
                });
            activity.MapGet ("/{feedType}/{feedId}/feed", (string feedType, string feedId, HttpContext context) => {
                var person = FeedPerson (feedId);
                List<JsonObject> feed;
                lock (Lock)
                    feed = activities.Where (a => person != null && ((string) a ["Subject"] ["Id"] == person.ProfileId.ToString () || (string) a ["Target"]? ["Id"] == person.ProfileId.ToString ())).Reverse ().OrderByDescending (a => (DateTime) a ["Time"]).ToList ();
                var items = feed.Skip (Query (context, "offset", 0)).Take (Query (context, "limit", 20)).Select (a => (JsonNode) a.DeepClone ());
                return Results.Json (new JsonObject { ["IsSuccessful"] = true, ["Activities"] = new JsonArray (items.ToArray ()) });
            });
            activity.MapDelete ("/{feedType}/{feedId}/feed/{activityId}", (string feedType, string feedId, string activityId) => {
                lock (Lock)
                    activities.RemoveAll (a => (string) a ["Id"] == activityId);
                return Results.Json (new JsonObject { ["IsSuccessful"] = true });
            });
            activity.MapPost ("/{feedType}/{feedId}/follows/{followType}/{followId}", (string feedType, string feedId, string followType, string followId) => {
                lock (Lock)
                    follows.Add (new JsonObject {
                        ["CreatedDate"] = DateTime.UtcNow, ["Feed"] = new JsonObject { ["Id"] = feedId, ["Type"] = FeedType (feedType) },
                        ["TargetFeed"] = new JsonObject { ["Id"] = followId, ["Type"] = FeedType (followType) },
                    });
                return Results.Json (new JsonObject { ["IsSuccessful"] = true });
            });
            activity.MapDelete ("/{feedType}/{feedId}/follows/{followType}/{followId}", (string feedType, string feedId, string followType, string followId) => {
                lock (Lock)
                    follows.RemoveAll (f => (string) f ["Feed"] ["Id"] == feedId && (string) f ["TargetFeed"] ["Id"] == followId);
                return Results.Json (new JsonObject { ["IsSuccessful"] = true });
            });
            activity.MapGet ("/{feedType}/{feedId}/follows", (string feedType, string feedId) => Follows (f => (string) f ["Feed"] ["Id"] == feedId));
            activity.MapGet ("/{feedType}/{feedId}/followers", (string feedType, string feedId) => Follows (f => (string) f ["TargetFeed"] ["Id"] == feedId));
        }

        static int FeedType (string type) => int.TryParse (type, out var t) ? t : string.Equals (type, "Facility", StringComparison.OrdinalIgnoreCase) ? 2 : 1;

        static IResult Follows (Func<JsonObject, bool> which)
        {
            lock (Lock)
                return Results.Json (new JsonObject { ["IsSuccessful"] = true, ["Follows"] = new JsonArray (follows.Where (which).Select (f => (JsonNode) f.DeepClone ()).ToArray ()) });
        }

        /// <summary>The person a user feed is for: by profile id, customer id or email.</summary>
        static Person FeedPerson (string feedId) =>
            long.TryParse (feedId, out var id) ? ByProfileId (id) : ByCustomerId (feedId) ?? Everyone ().FirstOrDefault (p => string.Equals (p.Email, feedId, StringComparison.OrdinalIgnoreCase));

        /// <summary>Keeps a posted activity; its golfers are found from what it refers to (the friend request, the scored round).</summary>
        static void Post (JsonObject request, string route, int action, int type)
        {
            Person subject = null, target = null;
            if (route == "friend-requests" && RequestById ((long?) request ["FriendRequestId"] ?? 0) is FriendRequest friendRequest) {
                subject = PersonOf (friendRequest.From);
                target = PersonOf (friendRequest.To);
                action = request ["Action"]?.ToString () switch { "Accept" or "2" => 1, "Reject" or "3" => 2, _ => 4 };
            }
            if (route == "scores" && Compete.RoundById ((int?) request ["ScoreId"] ?? 0) is Compete.Round round)
                subject = round.Player;
            if (subject == null)
                return;
            var referenceId = request.FirstOrDefault (f => f.Key.EndsWith ("Id", StringComparison.Ordinal)).Value?.ToString ();
            var time = (DateTime?) request ["ActivityTime"];
            if (route == "friend-requests")
                Record (subject, action, type, referenceId, target, "FriendRequestMetadata", new JsonObject { ["Subject"] = Member (subject), ["Target"] = Member (target) }, time);
            if (route == "scores")
                Record (subject, action, type, referenceId, null, "ScoreMetadata", new JsonObject { ["Member"] = Member (subject), ["Score"] = (int?) request ["Score"] ?? 0 }, time);
        }

        /// <summary>A golfer as an activity's metadata names them.</summary>
        public static JsonObject Member (Person p) => new JsonObject { ["Id"] = p.ProfileId, ["FirstName"] = p.FirstName, ["LastName"] = p.LastName, ["AvatarUrl"] = p.AvatarUrl };

        /// <summary>Keeps an activity: who did what (the action) to which object (its type and id), to whom, with the metadata the feed shows, at the time posted or now.</summary>
        public static void Record (Person subject, int action, int type, object objectId, Person target, string metadataName, JsonObject metadata, DateTime? time = null)
        {
            lock (Lock)
                activities.Add (new JsonObject {
                    ["Id"] = (nextActivityId++).ToString (), ["Subject"] = new JsonObject { ["Id"] = subject.ProfileId.ToString (), ["type"] = 1 }, ["Action"] = action,
                    ["Object"] = new JsonObject { ["Id"] = objectId?.ToString (), ["type"] = type },
                    ["Target"] = target == null ? null : new JsonObject { ["Id"] = target.ProfileId.ToString (), ["type"] = 1 },
                    ["Time"] = time ?? DateTime.UtcNow, ["Metadata"] = new JsonObject { [metadataName] = metadata },
                });
        }

        /// <summary>A round's score in its golfer's feed (Score 6 on a Scorecard 5): a round saved again replaces its item.</summary>
        public static void ScoreActivity (Person golfer, string roundId, string facility, int score)
        {
            lock (Lock) {
                activities.RemoveAll (a => (int) a ["Object"] ["type"] == 5 && (string) a ["Object"] ["Id"] == roundId);
                Record (golfer, 6, 5, roundId, null, "ScoreMetadata", new JsonObject { ["Member"] = Member (golfer), ["Facility"] = new JsonObject { ["Name"] = facility }, ["Score"] = score });
            }
        }

        /// <summary>
        /// A friend request answered (2 accepted, 3 declined) and its activity: the one who answers does it to the sender
        /// (the feed words it from the viewer's side by the target), as a request sent is the sender's to the recipient.
        /// </summary>
        static void Answered (FriendRequest request, int status)
        {
            request.Status = status;
            FriendActivity (PersonOf (request.To), status == 2 ? 1 : 2, PersonOf (request.From), request);
        }

        static void FriendActivity (Person subject, int action, Person target, FriendRequest request) =>
            Record (subject, action, 7, request.Id, target, "FriendRequestMetadata", new JsonObject { ["Subject"] = Member (subject), ["Target"] = Member (target) });

        /// <summary>
        /// A reservation invite's new status and its activity (send 4, accept 1, decline 2, revoke 3): the inviter sends and
        /// revokes, the invitee answers, with the reservation's facility and tee time (an invite to a reservation not kept
        /// here has neither, so the feed, which needs both, gets no item).
        /// </summary>
        static void InviteActivity (JsonObject invite, int action, int? status = null)
        {
            if (status != null)
                invite ["Status"] = status;
            var (inviter, invitee) = (PersonOf ((string) invite ["Inviter"]), PersonOf ((string) invite ["Invitee"]));
            var (subject, target) = action == 1 || action == 2 ? (invitee, inviter) : (inviter, invitee);
            var reservationId = (long) invite ["ReservationId"];
            var (facility, playDate) = CourseApp.ReservationFacility (reservationId);
            if (facility == null)
                return;
            Record (subject, action, 6, invite ["InviteId"], target, "ReservationInviteMetadata", new JsonObject {
                ["Subject"] = Member (subject), ["Target"] = Member (target), ["Facility"] = facility, ["PlayDate"] = playDate,
                ["HasReservationGroup"] = false, ["ReservationId"] = reservationId,
            });
        }
    }
}
