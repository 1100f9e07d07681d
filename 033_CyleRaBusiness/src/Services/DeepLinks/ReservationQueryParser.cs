/*
 * Turns a booking-history details URI into a ReservationQuery, or returns null. The lowercased
 * path must match the whole route with a digit-only id, and the id must fit in a long. After that,
 * the sanitized query parameter sets the flag when it reads "true" or "1". Any exception goes to
 * ParserDidFail, and null is returned.
 */
using System;
using System.Text.RegularExpressions;
using CyleRa.Mobile.Util.UriQuery.Parser;

namespace CyleRa.Business.Services.DeepLinks
{
    public class ReservationQueryParser : UriStringParser<ReservationQuery>
    {
        private const string SANITIZED = "sanitized";

        private static string DeepLinkRouteReservationRegex
        {
            get
            {
                // Anchored at both ends: "/account/booking-history/123/details" matches, but a
                // trailing slash or an extra segment does not.
                return @"^/account/booking-history/(?<reservationId>[0-9]+)/details$";
            }
        }

        public override ReservationQuery Parse(string uriString)
        {
            ResetQueryParams();

            try
            {
                Uri uri = new Uri(uriString);

                EnsureValidUri(uri);

                // Lowercasing makes the route match case-insensitive; the digits of the id are
                // unaffected.
                var path = uri?.AbsolutePath?.ToLower();
                var reservationRegex = new Regex(DeepLinkRouteReservationRegex);
                var reservationMatch = reservationRegex.Match(path);

                // A digit run too long for a long fails TryParse, so the method falls through to
                // null without calling ParserDidFail.
                if (reservationMatch.Success && long.TryParse(reservationMatch.Groups["reservationId"].Value, out long reservationId))
                {
                    var builder = new ReservationQuery.Builder(uriString).SetReservationId(reservationId);

                    BuildQueryParams(uri);

                    // Trimmed and lowercased, so " TRUE " counts as true; any other value, such as
                    // "yes", leaves the flag at its false default.
                    var sanitizedRaw = GetQueryParam(SANITIZED, null)?.Trim()?.ToLower();

                    if (!string.IsNullOrEmpty(sanitizedRaw))
                    {
                        if (string.Equals("true", sanitizedRaw) || string.Equals("1", sanitizedRaw))
                        {
                            builder.SetIsSanitizedReservation(true);
                        }
                    }

                    return builder.Build();
                }
            }
            catch (Exception e)
            {
                ParserDidFail?.Invoke(e);
            }

            return null;
        }
    }
}
