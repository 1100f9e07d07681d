// Stand-in for sign-in and the customer accounts of both apps (api.booking.example /rest/customers,
// /applications/12/users): accounts are kept as they are created, sign-in answers a token for a
// kept account with its password and refuses any other; later calls carry that token.
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static partial class Accounts
    {
        static readonly ConcurrentDictionary<string, string> emailByToken = new ConcurrentDictionary<string, string> ();

        public static void Map (WebApplication app)
        {
        }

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
