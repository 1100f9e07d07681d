/*
 * Parses a search link into a SearchQuery. Parse rewrites a '#' that comes before the first '='
 * into '?', validates the URI, and caches its query pairs. If the query is empty, it reads only
 * the facility id from the path. Otherwise every field parser runs against the cache, each reading
 * one or two lowercase keys and passing raw or integer-parsed values to the builder. Exceptions in
 * Parse go to ParserDidFail and yield null, while the field parsers swallow their own parse
 * errors.
 */
namespace CyleRa.Mobile.Util.UriQuery.Parser
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net;
    using System.Text.RegularExpressions;

    using CyleRa.Mobile.Util.UriQuery.Model;

    public class SearchQueryParser : UriStringParser<SearchQuery>
    {
        public const string HOT_DEALS_ONLY = "hotdealsonly";
        public const string FACILITY = "facility";
        public const string LATITUDE = "latitude";
        public const string LONGITUDE = "longitude";
        public const string RADIUS = "radius";
        public const string PLAYERS = "players";
        public const string HOLES = "holes";
        public const string PRICE_MIN = "pricemin";
        public const string PRICE_MAX = "pricemax";
        public const string DATE = "date";
        public const string TIME_MIN = "timemin";
        public const string TIME_MAX = "timemax";
        public const string PROMO = "promo";
        public const string SORT_BY = "sortby";
        public const string VIEW = "view";
        public const string QUERY = "q";
        public const string PRIVATE_COURSE_ONLY = "privatecoursesonly";
        public const string MOBILE_QUERY = "mobileq";

        /// <summary>
        /// Parsed with the invariant culture: an English three-letter month, a two-digit day and a
        /// four-digit year, separated by spaces.
        /// </summary>
        private const string DEFAULT_DATE_FORMAT = "MMM dd yyyy";

        private readonly string dateFormat;

        public SearchQueryParser() : this(DEFAULT_DATE_FORMAT)
        {
        }

        public SearchQueryParser(string dateFormat)
        {
            // A null format falls back to the default instead of reaching ParseExact as null.
            this.dateFormat = dateFormat ?? DEFAULT_DATE_FORMAT;
        }

        public override SearchQuery Parse(string uriString)
        {
            // Passes allowPastDate as false, so the builder's date and time constraints are
            // applied.
            return this.Parse(uriString, false);
        }

        public SearchQuery Parse(string uriString, bool allowPastDate)
        {
            this.ResetQueryParams();

            var builder = new SearchQuery.Builder(uriString);

            try
            {
                // Restore the query string marker '?' where a hash mark '#' stands in its place.
                var hashIndex = uriString.IndexOf('#');
                // Example: ".../search#facility=12" has its '#' before the first '=' and becomes
                // ".../search?facility=12"; with no '=' at all, or a '#' after it, the fragment is
                // kept. A null string throws here and ends in ParserDidFail.
                var facilityIndex = uriString.IndexOf('=');
                if (hashIndex >= 0 && hashIndex < facilityIndex)
                {
                    uriString = $"{uriString.Substring(0, hashIndex)}?{uriString.Substring(hashIndex + 1)}";
                }

                // Throws for relative or malformed strings; EnsureValidUri throws
                // UnsupportedUriException when the scheme or authority is rejected.
                var uri = new Uri(uriString);
                EnsureValidUri(uri);

                this.BuildQueryParams(uri);

                // Path-only links such as ".../facility/123-name" yield just a facility id and
                // leave all other fields unset.
                if (string.IsNullOrWhiteSpace(uri.Query))
                {
                    this.ParseFacility(builder, uri);
                }
                else
                {
                    this.ParseQueryParams(builder, uri);
                }

                // Runs after either branch: the builder gets today's local date with the time
                // cleared and null, then constrains the time range.
                if (!allowPastDate)
                {
                    builder.ConstrainDate(DateTime.Now.Date, null);
                    builder.ConstrainTimeRange();
                }
            }
            catch (Exception e)
            {
                this.ParserDidFail?.Invoke(e);
                return null;
            }

            return builder.Build();
        }

        private void ParseQueryParams(SearchQuery.Builder builder, Uri uri)
        {
            this.ParseHotDeals(builder);
            this.ParsePrivateCoursesOnly(builder);
            // With a query but no facility key, this still falls back to the path segments.
            this.ParseFacility(builder, uri);
            this.ParseLocation(builder);
            this.ParsePlayerCount(builder);
            this.ParseHoleCount(builder);
            this.ParsePriceRange(builder);
            this.ParseDate(builder);
            this.ParseTimeRange(builder);
            this.ParsePromoCode(builder);
            this.ParseView(builder);
            this.ParseSort(builder);
            this.ParseQuery(builder);
            this.ParseMobileQuery(builder);
        }

        private void ParseHotDeals(SearchQuery.Builder builder)
        {
            var s = this.GetQueryParam(HOT_DEALS_ONLY);
            if (s != null)
            {
                s = s.ToLower();
                // Matching ignores case; only true, 1, y or yes set the flag, and any other value,
                // including false, leaves the builder untouched.
                if ("true".Equals(s) || "1".Equals(s) || "y".Equals(s) || "yes".Equals(s))
                {
                    builder.SetHotDealsOnly(true);
                }
            }
        }

        private void ParsePrivateCoursesOnly(SearchQuery.Builder builder)
        {
            var s = this.GetQueryParam(PRIVATE_COURSE_ONLY);
            if (s != null)
            {
                s = s.ToLower();
                // Accepts the same values as ParseHotDeals; the flag is only ever set to true.
                if ("true".Equals(s) || "1".Equals(s) || "y".Equals(s) || "yes".Equals(s))
                {
                    builder.SetPrivateCoursesOnly(true);
                }
            }
        }

        private void ParseFacility(SearchQuery.Builder builder, Uri uri)
        {
            var facility = this.GetQueryParam(FACILITY);
            if (facility == null)
            {
                // Uri.Segments keeps trailing slashes, so "/facility/123-name" gives "/",
                // "facility/", "123-name"; nothing is read when "facility/" is the last segment.
                var segments = new List<string>(uri.Segments);
                var i = segments.IndexOf("facility/");
                if (i >= 0 && i < segments.Count - 1)
                {
                    facility = segments[i + 1];
                    // Only the leading digits are kept, e.g. "123-name" or "123/" gives "123"; a
                    // segment not starting with a digit sets nothing.
                    var m = new Regex(@"^([0-9]+)").Match(facility);
                    if (m.Success)
                    {
                        builder.SetFacilityId(m.Groups[1].Value);
                    }
                }
            }
            else
            {
                // A query value is passed as is, without the digit filter.
                builder.SetFacilityId(facility);
            }
        }

        private void ParseLocation(SearchQuery.Builder builder)
        {
            var latitudeParam = this.GetQueryParam(LATITUDE);
            var longitudeParam = this.GetQueryParam(LONGITUDE);
            if (latitudeParam != null && longitudeParam != null)
            {
                // Both coordinates must parse, or neither is set; parsing uses the invariant
                // culture.
                try
                {
                    var lat = double.Parse(latitudeParam, CultureInfo.InvariantCulture);
                    var lon = double.Parse(longitudeParam, CultureInfo.InvariantCulture);

                    builder.SetLatLon(lat, lon);
                }
                catch (Exception)
                {
                }
            }

            // The radius is set even without coordinates; absent or non-integer text gives 0.
            builder.SetRadius(this.ParseInt(this.GetQueryParam(RADIUS)));
        }

        private void ParsePlayerCount(SearchQuery.Builder builder)
        {
            // ParseInt returns 0 for absent or non-integer text, e.g. "4" gives 4 and "four" gives
            // 0.
            builder.SetPlayers(this.ParseInt(this.GetQueryParam(PLAYERS)));
        }

        private void ParseHoleCount(SearchQuery.Builder builder)
        {
            builder.SetHoles(this.ParseInt(this.GetQueryParam(HOLES)));
        }

        private void ParsePriceRange(SearchQuery.Builder builder)
        {
            var pMin = this.ParseInt(this.GetQueryParam(PRICE_MIN));
            var pMax = this.ParseInt(this.GetQueryParam(PRICE_MAX));

            // Each bound defaults to 0 on its own, e.g. only pricemin=20 passes (20, 0); "20.5"
            // fails integer parsing and becomes 0.
            builder.SetPriceRange(pMin, pMax);
        }

        private void ParseDate(SearchQuery.Builder builder)
        {
            var s = this.GetQueryParam(DATE);
            if (s != null)
            {
                try
                {
                    // '+' and percent escapes are decoded first, so the spaces of the format can
                    // arrive encoded. A value that does not match the format exactly sets no date.
                    s = WebUtility.UrlDecode(s);
                    var date = DateTime.ParseExact(s, this.dateFormat, CultureInfo.InvariantCulture);
                    builder.SetDate(date);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Uses the same decoding and format as ParseDate but returns the date, or null when it is
        /// absent or unparsable; it reads the cache left by the latest Parse call.
        /// </summary>
        public DateTime? GetParsedDate(SearchQuery.Builder builder)
        {
            var s = this.GetQueryParam(DATE);
            if (s != null)
            {
                try
                {
                    s = WebUtility.UrlDecode(s);
                    var date = DateTime.ParseExact(s, dateFormat, CultureInfo.InvariantCulture);
                    return date;
                }
                catch (Exception)
                {
                }
            }

            return null;
        }

        private void ParseTimeRange(SearchQuery.Builder builder)
        {
            var tMin = this.ParseInt(this.GetQueryParam(TIME_MIN));
            var tMax = this.ParseInt(this.GetQueryParam(TIME_MAX));

            // Both bounds are plain integers, with 0 for absent or invalid values.
            builder.SetTimeRange(tMin, tMax);
        }

        private void ParsePromoCode(SearchQuery.Builder builder)
        {
            // Promo, view, q and mobileq values are passed raw, without URL decoding, and as null
            // when absent.
            builder.SetPromoCode(this.GetQueryParam(PROMO));
        }

        private void ParseView(SearchQuery.Builder builder)
        {
            builder.SetView(this.GetQueryParam(VIEW));
        }

        private void ParseSort(SearchQuery.Builder builder)
        {
            // The second argument is a regular expression matching a literal '.', passed with the
            // raw sortby value.
            builder.SetSort(this.GetQueryParam(SORT_BY), @"\.");
        }

        private void ParseQuery(SearchQuery.Builder builder)
        {
            builder.SetQuery(this.GetQueryParam(QUERY));
        }

        private void ParseMobileQuery(SearchQuery.Builder builder)
        {
            builder.SetMobileQuery(this.GetQueryParam(MOBILE_QUERY));
        }
    }
}
