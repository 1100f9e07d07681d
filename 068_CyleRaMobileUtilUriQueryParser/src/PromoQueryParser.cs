/*
 * Parses a promo link into a PromoQuery. Parse clears the inherited parameter cache, validates the
 * URI, and reads page title, content URL and primary action fields either from the outer query
 * string or, when a query parameter is present, from its Base64-encoded UTF-8 payload. Any
 * exception, including an unsupported URI, goes to ParserDidFail and makes Parse return null.
 */
namespace CyleRa.Mobile.Util.UriQuery.Parser
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using CyleRa.Mobile.Util.UriQuery.Model;

    public class PromoQueryParser : UriStringParser<PromoQuery>
    {
        private const string QUERY_DATA = "query";
        private const string PAGE_TITLE = "pageTitle";
        private const string CONTENT_URL = "contentUrl";
        private const string PRIMARY_ACTION_TITLE = "primaryActionTitle";
        private const string PRIMARY_ACTION_URL = "primaryActionUrl";

        public override PromoQuery Parse(string uriString)
        {
            // Must run first: BuildQueryParams keeps an existing cache, so without this a second
            // call would read the previous URI's parameters.
            this.ResetQueryParams();

            var builder = new PromoQuery.Builder(uriString);

            try
            {
                var uri = new Uri(uriString);
                EnsureValidUri(uri);

                this.BuildQueryParams(uri);

                var query = this.GetQueryParam(QUERY_DATA);
                if (!string.IsNullOrEmpty(query))
                {
                    Dictionary<string, string> queryParams;
                    // The value is used as matched, without URL decoding; text that is not valid
                    // Base64 throws here and the whole parse fails.
                    var dataBytes = Convert.FromBase64String(query);
                    var dataQuery = Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length) ?? string.Empty;
                    // The leading '?' lets the pair regex match the first key, e.g. decoded
                    // "pageTitle=A&contentUrl=B" becomes "?pageTitle=A&contentUrl=B"; the outer
                    // parameters are then ignored.
                    if (this.TryBuildQueryParams("?" + dataQuery, out queryParams))
                    {
                        this.ParseQueryParams(builder, queryParams);
                    }
                }
                else
                {
                    this.ParseQueryParams(builder, this.QueryParams);
                }
            }
            catch (Exception e)
            {
                this.ParserDidFail?.Invoke(e);
                return null;
            }

            return builder.Build();
        }

        private void ParseQueryParams(PromoQuery.Builder builder, IReadOnlyDictionary<string, string> queryParams)
        {
            // Keys are case-sensitive; a missing key passes null to its setter.
            builder.SetPageTitle(this.GetQueryParam(queryParams, PAGE_TITLE));
            builder.SetContentUrl(this.GetQueryParam(queryParams, CONTENT_URL));
            builder.SetPrimaryActionTitle(this.GetQueryParam(queryParams, PRIMARY_ACTION_TITLE));
            builder.SetPrimaryActionUrl(this.GetQueryParam(queryParams, PRIMARY_ACTION_URL));
        }
    }
}
