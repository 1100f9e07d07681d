// Stand-in for the customers as the social and Compete services show them: each signed-in email
// gets a social profile (a number id) and a customer id (the account's CustomerGuid), its names
// read from the kept account; friend requests between them; and the answer envelopes the apps'
// models read (a Graph response wrapper, a page of items).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static partial class Social
    {
        public class Person
        {
            public string Email;
            public Guid CustomerId;
            public long ProfileId;
            public string Biography, AvatarUrl, NickName;
            public JsonArray Attributes = new JsonArray ();
            public readonly Dictionary<int, int> Privacy = new Dictionary<int, int> ();
            public readonly HashSet<string> RejectedSuggestions = new HashSet<string> (StringComparer.OrdinalIgnoreCase);

            public JsonObject Account => Social.Account (Email);
            public string FirstName => (string) Account? ["FirstName"] ?? Email.Split ('@') [0];
            public string LastName => (string) Account? ["LastName"] ?? "";
            public int Gender => Account? ["Gender"] is JsonValue g && g.TryGetValue (out int value) ? value : 0;
        }

        public class FriendRequest
        {
            public long Id;
            public string From, To, Token;
            public int Status = 1;
            public DateTime Created = DateTime.UtcNow;
        }

        public static readonly object Lock = new object ();
        static readonly Dictionary<string, Person> people = new Dictionary<string, Person> (StringComparer.OrdinalIgnoreCase);
        static readonly List<FriendRequest> friendRequests = new List<FriendRequest> ();
        static long nextProfileId = 1000, nextRequestId = 1;

        /// <summary>The accounts the sign-in stand-in keeps, by email .</summary>
        static IReadOnlyDictionary<string, JsonObject> Accounts => Backend.Accounts.Customers;

        static JsonObject Account (string email) => Accounts.TryGetValue (email, out var account) ? account : null;

        /// <summary>The person of an email, made when first seen; the customer id is the account's.</summary>
        public static Person PersonOf (string email)
        {
            lock (Lock) {
                if (email == null)
                    return null;
                var guid = (string) Account (email)? ["CustomerGuid"];
                if (!people.TryGetValue (email, out var person)) {
                    person = new Person { Email = email, CustomerId = guid != null ? Guid.Parse (guid) : Guid.NewGuid (), ProfileId = ++nextProfileId };
                    people [email] = person;
                } else if (guid != null)
                    // Invited by email before signing up: the account's id from now on.
                    person.CustomerId = Guid.Parse (guid);
                return person;
            }
        }

        /// <summary>The signed-in caller, or null.</summary>
        public static Person Caller (HttpContext context) => PersonOf (Backend.Accounts.CustomerOf (context));

        /// <summary>Every person: each kept account and each email seen.</summary>
        public static List<Person> Everyone ()
        {
            foreach (var email in Accounts.Keys.ToList ())
                PersonOf (email);
            lock (Lock)
                return people.Values.ToList ();
        }

        public static Person ByCustomerId (string customerId) => Everyone ().FirstOrDefault (p => string.Equals (p.CustomerId.ToString (), customerId, StringComparison.OrdinalIgnoreCase));

        public static Person ByProfileId (long profileId) => Everyone ().FirstOrDefault (p => p.ProfileId == profileId);

        public static bool AreFriends (Person a, Person b) => Request (a, b)?.Status == 2;

        /// <summary>The newest request between two people, either way.</summary>
        static FriendRequest Request (Person a, Person b)
        {
            lock (Lock)
                return friendRequests.LastOrDefault (r => Is (r, a, b) || Is (r, b, a));
        }

        static bool Is (FriendRequest request, Person from, Person to) => string.Equals (request.From, from.Email, StringComparison.OrdinalIgnoreCase) && string.Equals (request.To, to.Email, StringComparison.OrdinalIgnoreCase);

        public static List<Person> FriendsOf (Person person) => Everyone ().Where (p => p != person && AreFriends (person, p)).ToList ();

        /// <summary>Sends a request, or accepts the one the other has sent; friends stay friends.</summary>
        public static FriendRequest SendOrAccept (Person from, Person to)
        {
            lock (Lock) {
                var request = Request (from, to);
                if (request != null && (request.Status == 2 || (request.Status == 1 && Is (request, from, to))))
                    return request;
                if (request != null && request.Status == 1) {
                    Answered (request, 2);
                    return request;
                }
                request = new FriendRequest { Id = nextRequestId++, From = from.Email, To = to.Email, Token = Guid.NewGuid ().ToString ("N") };
                friendRequests.Add (request);
                FriendActivity (from, 4, to, request);
                return request;
            }
        }

        public static void Unfriend (Person a, Person b)
        {
            lock (Lock) {
                var request = Request (a, b);
                if (request != null && request.Status == 2)
                    request.Status = 4;
            }
        }

        public static List<FriendRequest> RequestsTo (Person person, int status)
        {
            lock (Lock)
                return friendRequests.Where (r => string.Equals (r.To, person.Email, StringComparison.OrdinalIgnoreCase) && r.Status == status).ToList ();
        }

        public static List<FriendRequest> RequestsFrom (Person person, int status)
        {
            lock (Lock)
                return friendRequests.Where (r => string.Equals (r.From, person.Email, StringComparison.OrdinalIgnoreCase) && r.Status == status).ToList ();
        }

        public static FriendRequest RequestById (long id)
        {
            lock (Lock)
                return friendRequests.FirstOrDefault (r => r.Id == id);
        }

        /// <summary>A customer as the Graph models read it (CustomerProfileMicroSummary / Summary).</summary>
        public static JsonObject Customer (Person person, Person viewer = null)
        {
            if (person == null)
                return null;
            var friends = viewer != null && AreFriends (person, viewer);
            return new JsonObject {
                ["CustomerId"] = person.CustomerId.ToString (), ["FirstName"] = person.FirstName, ["LastName"] = person.LastName,
                ["EmailAddress"] = person.Email, ["AvatarUri"] = person.AvatarUrl, ["CustomerType"] = 1, ["Gender"] = person.Gender,
                ["Biography"] = person.Biography,
                ["Relationship"] = new JsonObject { ["IsPrivate"] = false, ["RelationshipStatus"] = friends ? 1 : 0 },
            };
        }

        /// <summary>A Graph answer: the data with a success result.</summary>
        public static IResult Ok (JsonNode data = null)
        {
            return Results.Json (new JsonObject { ["ResultMetadata"] = new JsonObject { ["ResponseType"] = 0, ["ErrorCode"] = 0 }, ["Data"] = data });
        }

        /// <summary>A Graph answer that failed, with a message the apps show.</summary>
        public static IResult Fail (string message, int status = StatusCodes.Status400BadRequest)
        {
            return Results.Json (new JsonObject {
                ["ResultMetadata"] = new JsonObject {
                    ["ResponseType"] = 4, ["ErrorCode"] = status,
                    ["ErrorDetails"] = new JsonArray (new JsonObject { ["ErrorMessage"] = message, ["IsUserFriendly"] = true }),
                },
            }, statusCode: status);
        }

        /// <summary>One page of items, as Golf's PagingResult reads it (pages counted from 1).</summary>
        public static JsonObject Page (IEnumerable<JsonNode> items, int page, int perPage)
        {
            page = page < 1 ? 1 : page;
            perPage = perPage < 1 ? 10 : perPage;
            var all = items.ToList ();
            return new JsonObject {
                ["Items"] = new JsonArray (all.Skip ((int) Math.Min (int.MaxValue, (page - 1L) * perPage)).Take (perPage).Select (i => i?.DeepClone ()).ToArray ()),
                ["Paging"] = new JsonObject { ["Page"] = page, ["RecordsPerPage"] = perPage },
                ["TotalRecords"] = all.Count, ["TotalPages"] = (int) ((all.Count + perPage - 1L) / perPage),
            };
        }

        public static int Query (HttpContext context, string name, int otherwise)
        {
            return int.TryParse (context.Request.Query [name], out var value) ? value : otherwise;
        }

        /// <summary>The request's JSON body (names read whatever their case), or an empty object.</summary>
        public static async Task<JsonNode> Body (HttpContext context)
        {
            try {
                return await JsonNode.ParseAsync (context.Request.Body, new JsonNodeOptions { PropertyNameCaseInsensitive = true }) ?? new JsonObject ();
            } catch (JsonException) {
                return new JsonObject ();
            }
        }
    }
}
