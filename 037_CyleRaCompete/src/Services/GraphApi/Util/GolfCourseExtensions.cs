/*
 * Formats a golf course address as one comma-separated line.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Services.GraphApi.Util
{
    public static class GolfCourseExtensions
    {
        /// <summary>
        /// Null parts become empty, but all four slots are always joined. For example, only
        /// Municipality "Springfield" and CountryCode "US" give ", Springfield, , US".
        /// </summary>
        public static string GetFormattedAddress(this GolfCourse golfCourse)
        {
            var address = golfCourse?.Address;

            var line = ((address?.Line1 ?? string.Empty) + " " + (address?.Line2 ?? string.Empty)).Trim();
            var municipality = (address?.Municipality ?? string.Empty).Trim();
            var state = ((address?.StateProvince ?? string.Empty) + " " + (address?.PostalCode ?? string.Empty)).Trim();
            var country = (address?.CountryCode ?? string.Empty).Trim();

            return string.Join(", ", line, municipality, state, country).Trim();
        }
    }
}
