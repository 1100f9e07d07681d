/*
 * Builds a short "city, state, country" line from either a customer SanitizedAddress or a golf
 * course Address.
 */
using System.Linq;

namespace CyleRa.Compete.Services.GraphApi.Util
{
    public static class SanitizedAddressExtensions
    {
        public static string GetAddress(this CyleRa.Services.Graph.Abstractions.V1.Models.Customer.SanitizedAddress address)
        {
            var city = address?.City ?? string.Empty;
            var state = address?.StateProvince ?? string.Empty;
            var country = address?.Country ?? string.Empty;

            // Null or empty parts are dropped before joining. For example, City "Springfield", no
            // state and Country "US" give "Springfield, US", and a null address gives an empty
            // string.
            var result = new[] { city, state, country }.Where(x => !string.IsNullOrEmpty(x)).ToArray();

            return string.Join(", ", result);
        }

        /// <summary>
        /// Same filtering as the customer overload, reading Municipality and CountryCode instead.
        /// </summary>
        public static string GetAddress(this CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.Address address)
        {
            var city = address?.Municipality ?? string.Empty;
            var state = address?.StateProvince ?? string.Empty;
            var country = address?.CountryCode ?? string.Empty;

            var result = new[] { city, state, country }.Where(x => !string.IsNullOrEmpty(x)).ToArray();

            return string.Join(", ", result);
        }
    }
}
