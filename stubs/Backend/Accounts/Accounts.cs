// Stand-in for sign-in and the customer accounts of both apps (api.booking.example /rest/customers,
// /applications/12/users) and the start-up settings they read: accounts are kept as they are
// created, sign-in answers a token for a kept account with its password and refuses any other;
// later calls carry that token. Forgot-password answers sent and keeps nothing else.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static partial class Accounts
    {
        static readonly JsonNode data = Hosts.Data ("accounts.json");
        static readonly ConcurrentDictionary<string, JsonObject> customers = new ConcurrentDictionary<string, JsonObject> (StringComparer.OrdinalIgnoreCase);
        static readonly ConcurrentDictionary<string, string> passwords = new ConcurrentDictionary<string, string> (StringComparer.OrdinalIgnoreCase);
        static readonly ConcurrentDictionary<string, string> emailByToken = new ConcurrentDictionary<string, string> ();
        static readonly ConcurrentDictionary<string, JsonObject> courseAppUsers = new ConcurrentDictionary<string, JsonObject> (StringComparer.OrdinalIgnoreCase);
        static readonly ConcurrentBag<JsonObject> emailOptIns = new ConcurrentBag<JsonObject> ();

        public static void Map (WebApplication app)
        {
            var booking = Hosts.For (app, Hosts.Booking);
            booking.MapPut ("/rest/customers", (HttpRequest request) => CreateCustomer (request.HttpContext));
            booking.MapGet ("/rest/customers/user-info", (HttpContext context) => {
                var query = context.Request.Query;
                if (query ["q"] == "username") {
                    var byName = customers.Values.FirstOrDefault (c => string.Equals ((string) c ["UserName"], query ["id"], StringComparison.OrdinalIgnoreCase));
                    return byName == null ? Results.NotFound () : Results.Json (UserInfo (byName));
                }
                // An address with no account is answered with no user (the apps read it as free).
                return customers.TryGetValue (query ["email"].ToString (), out var customer) ? Results.Json (UserInfo (customer)) : Results.Json<object> (null);
            });
            booking.MapPost ("/rest/customers/{email}/authentication-token", async (string email, HttpContext context) => {
                var credentials = await Social.Body (context);
                if (!passwords.TryGetValue (email, out var password) || password != (string) credentials? ["Password"])
                    return Results.Json (new { Message = "The email address or password is incorrect." }, statusCode: StatusCodes.Status401Unauthorized);
                return Results.Text (NewToken (email));
            });
            booking.MapPost ("/rest/customers/{email}/authentication-token/validate", async (string email, HttpContext context) => {
                var token = (await new System.IO.StreamReader (context.Request.Body).ReadToEndAsync ()).Trim ('"', '\\', ' ');
                return Results.Json (emailByToken.TryGetValue (token, out var owner) && string.Equals (owner, email, StringComparison.OrdinalIgnoreCase));
            });
            booking.MapPost ("/rest/customers/{email}/guest-token", (string email, HttpContext context) => {
                // A guest token is refused for an address that has an account, unless asked not to or asked by that customer (holding its own token).
                if (customers.ContainsKey (email) && !string.Equals (context.Request.Query ["error-if-exists"], "false", StringComparison.OrdinalIgnoreCase) && !IsCustomer (context, email))
                    return Results.Json (new { Message = "An account exists for this email address." }, statusCode: StatusCodes.Status409Conflict);
                return Results.Text (NewToken (email));
            });
            booking.MapGet ("/rest/customers/{email}", (string email, HttpContext context) =>
                !IsCustomer (context, email) ? Results.Unauthorized () :
                customers.TryGetValue (email, out var customer) ? Results.Json (customer) : Results.NotFound ());
            booking.MapMethods ("/rest/customers/{email}", new [] { "POST", "PUT" }, async (string email, HttpContext context) => {
                if (!IsCustomer (context, email) || !customers.TryGetValue (email, out var customer))
                    return Results.Unauthorized ();
                var profile = await Social.Body (context) as JsonObject;
                foreach (var field in profile ?? new JsonObject ())
                    if (!string.Equals (field.Key, "EMailAddress", StringComparison.OrdinalIgnoreCase) && !string.Equals (field.Key, "CustomerGuid", StringComparison.OrdinalIgnoreCase))
                        customer [Key (customer, field.Key)] = field.Value?.DeepClone ();
                return Results.Ok ();
            });
            booking.MapPost ("/rest/customers/{email}/forgot-password-emails", (string email) => Results.Ok ());
            booking.MapGet ("/rest/lookups/password-policy/regex", () => Results.Json (data ["passwordPolicy"]));
            booking.MapGet ("/rest/countries", () => Results.Json (((JsonArray) data ["countries"]).Select (c => new { Code = (string) c ["Code"], Name = (string) c ["Name"] })));
            booking.MapGet ("/rest/countries/{code}/states", (string code) => {
                var country = ((JsonArray) data ["countries"]).FirstOrDefault (c => string.Equals ((string) c ["Code"], code, StringComparison.OrdinalIgnoreCase));
                return country == null ? Results.NotFound () : Results.Json (country ["States"]);
            });
            // The email opt-in (a form post to the service's root).
            booking.MapPost ("/", async (HttpRequest request) => {
                var form = await request.ReadFormAsync ();
                emailOptIns.Add (new JsonObject (form.Select (f => new System.Collections.Generic.KeyValuePair<string, JsonNode> (f.Key, f.Value.ToString ()))));
                return Results.Ok ();
            });
            booking.MapPost ("/api/{appConfigId}", async (string appConfigId, HttpContext context) => {
                if (appConfigId != "cylera_compete_droid_prod")
                    return Results.NotFound ();
                var settings = (JsonObject) data ["competeAppSettings"].DeepClone ();
                var fields = (await Social.Body (context)) ? ["Fields"] as JsonArray;
                if (fields?.Count > 0)
                    foreach (var name in settings.Select (s => s.Key).ToList ())
                        if (!fields.Any (f => (string) f == name))
                            settings.Remove (name);
                return Results.Json (new JsonObject { ["specificSettings"] = settings });
            });

            // The course app's own user records, kept beside the customer account.
            booking.MapPost ("/applications/{applicationId}/users", async (int applicationId, HttpContext context) => {
                var user = await Social.Body (context) as JsonObject;
                var email = (string) user? ["Email"];
                if (string.IsNullOrEmpty (email))
                    return Results.BadRequest (new { Message = "Email is required." });
                courseAppUsers [email] = user;
                return Results.Json (user);
            });
            booking.MapPost ("/applications/{applicationId}/users/login", async (int applicationId, HttpContext context) => Results.Json (await Social.Body (context)));
            booking.MapGet ("/applications/{applicationId}/versionInfo", (int applicationId) => Results.Json (data ["courseAppVersion"]));
            booking.MapGet ("/applications/{applicationId}/baseSettings", (int applicationId) => Results.Text (data ["courseAppBaseSettings"].ToJsonString (), "application/json"));
            booking.MapPost ("/user/authenticate/forgot", () => Results.Ok ());
            Hosts.For (app, Hosts.AppConfigs).MapGet ("/gn3/app_configs/{**file}", (string file) => {
                var config = data ["appConfigs"] [file];
                return config == null ? Results.NotFound () : Results.Json (config);
            });
        }

        /// <summary>Creates an account from the sign-up form; a required field left empty or a taken address is refused.</summary>
        static async Task<IResult> CreateCustomer (HttpContext context)
        {
            var customer = await Social.Body (context) as JsonObject;
            var email = (string) customer? ["EMailAddress"];
            var password = (string) customer? ["Password"];
            foreach (var required in new [] { "EMailAddress", "Password", "FirstName", "LastName" })
                if (string.IsNullOrWhiteSpace ((string) customer? [required]))
                    return Results.Json (new { Message = required + " is required." }, statusCode: StatusCodes.Status400BadRequest);
            var unmet = ((JsonArray) data ["passwordPolicy"]).FirstOrDefault (p => !Regex.IsMatch (password, (string) p ["PolicyRegularExpression"]));
            if (unmet != null)
                return Results.Json (new { Message = "The password does not meet the policy: " + unmet ["PolicyDescription"] }, statusCode: StatusCodes.Status400BadRequest);
            customer.Remove ("Password");
            customer ["CustomerGuid"] = Guid.NewGuid ().ToString ();
            // A customer always has an address (empty until given), as the apps read it.
            customer ["Address"] ??= new JsonObject ();
            if (string.IsNullOrEmpty ((string) customer ["UserName"]))
                customer ["UserName"] = email;
            if (!customers.TryAdd (email, customer))
                return Results.Json (new { Message = "An account exists for this email address." }, statusCode: StatusCodes.Status409Conflict);
            passwords [email] = password;
            return Results.Ok ();
        }

        static object UserInfo (JsonObject customer)
        {
            return new { CustomerGuid = (string) customer ["CustomerGuid"], UserName = (string) customer ["UserName"], EMailAddress = (string) customer ["EMailAddress"] };
        }

        static string NewToken (string email)
        {
            var token = Guid.NewGuid ().ToString ("N");
            emailByToken [token] = email;
            return token;
        }

        static bool IsCustomer (HttpContext context, string email)
        {
            return string.Equals (CustomerOf (context), email, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The name a field already has in a kept object, whatever its case in the request.</summary>
        static string Key (JsonObject target, string name)
        {
            return target.Select (f => f.Key).FirstOrDefault (k => string.Equals (k, name, StringComparison.OrdinalIgnoreCase)) ?? name;
        }


        /// <summary>The kept accounts, by email.</summary>
        public static IReadOnlyDictionary<string, JsonObject> Customers => customers;

        /// <summary>The email of the signed-in customer whose token the request carries, or null.</summary>
        public static string CustomerOf (HttpContext context)
        {
            foreach (var header in context.Request.Headers)
                foreach (var value in header.Value) {
                    var token = value?.StartsWith ("Bearer ") == true ? value.Substring (7) : value;
                    if (token != null && emailByToken.TryGetValue (token, out var email))
                        return email;
                }
            return null;
        }
    }
}
