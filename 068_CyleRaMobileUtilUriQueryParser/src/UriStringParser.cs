/*
 * Shared base for URI string parsers. It validates a URI's scheme and authority, optionally
 * against an IUriLinkFilter, and caches the URI's query pairs in QueryParams. Parse
 * implementations call ResetQueryParams, then EnsureValidUri and BuildQueryParams, then read
 * values through GetQueryParam, because the cache is only filled while empty. The number helpers
 * turn missing or malformed text into a default.
 */
namespace CyleRa.Mobile.Util.UriQuery.Parser
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;

    using CyleRa.Mobile.Util.UriQuery.Model;

    public abstract class UriStringParser<T> : IUriStringParser<T>
    {
        public abstract T Parse(string uriString);

        public Action<Exception> ParserDidFail { get; set; }

        public IUriLinkFilter UriLinkFilter { get; set; }

        /// <summary>
        /// Scheme and authority are lowercased, so filter sets need lower-case entries; the
        /// authority includes any non-default port, e.g. "host:8080". With a filter set, the scheme
        /// must be among its schemes and the authority among that scheme's authorities. A blank
        /// scheme or authority, as for a null uri, always yields false.
        /// </summary>
        public virtual bool IsValidUri(Uri uri)
        {
            var scheme = uri?.Scheme.ToLower() ?? string.Empty;
            var authority = uri?.Authority.ToLower() ?? string.Empty;

            if (this.UriLinkFilter != null)
            {
                if (!this.UriLinkFilter.GetSupportedSchemes().Contains(scheme))
                {
                    return false;
                }

                if (!this.UriLinkFilter.GetSupportedAuthorities(scheme).Contains(authority))
                {
                    return false;  
                }
            }

            return !string.IsNullOrWhiteSpace(scheme) && !string.IsNullOrWhiteSpace(authority);
        }

        protected virtual void EnsureValidUri(Uri uri)
        {
            if (!this.IsValidUri(uri))
            {
                // The Parse methods catch this like any other exception, report it through
                // ParserDidFail and return null.
                throw new UnsupportedUriException(string.Format("`{0}` is invalid for parser `{1}`", uri, this));
            }
        }

        /// <summary>
        /// int.Parse uses the current culture; null or unparsable text returns def, e.g. "7" gives
        /// 7 and "7.5" gives def.
        /// </summary>
        protected int ParseInt(string s, int def = 0)
        {
            int result = def;

            if (s != null)
            {
                try
                {
                    result = int.Parse(s);
                }
                catch (Exception)
                {
                    result = def;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike ParseInt, this uses the invariant culture, so "1.5" parses as 1.5 whatever the
        /// device culture.
        /// </summary>
        protected double ParseDouble(string s, double def = 0)
        {
            double result = def;

            if (s != null)
            {
                try
                {
                    result = double.Parse(s, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    result = def;
                }
            }

            return result;
        }

        protected float ParseFloat(string s, float def = 0)
        {
            float result = def;

            if (s != null)
            {
                try
                {
                    result = float.Parse(s, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    result = def;
                }
            }

            return result;
        }

        public  IReadOnlyDictionary<string, string> QueryParams { get; protected set; }

        /// <summary>
        /// Each match is a key of word characters or dots after '?', '&amp;' or '|', and a
        /// non-empty value running up to the next '?', '&amp;', '|' or '^'. Values are not
        /// URL-decoded.
        /// </summary>
        protected virtual Regex QueryParamsRegex => new Regex(@"[?|&]([\w\.]+)=([^?|^&]+)");

        /// <summary>
        /// Fills the cache only while it is null, so a reused parser must call ResetQueryParams
        /// first; with the base regex, an empty query gives an empty dictionary.
        /// </summary>
        public virtual void BuildQueryParams(Uri uri)
        {
            Dictionary<string, string> queryParams;
            if (this.QueryParams == null && this.TryBuildQueryParams(uri.Query, out queryParams))
            {
                this.QueryParams = queryParams;
            }
        }

        public virtual void ResetQueryParams()
        {
            this.QueryParams = null;
        }

        public virtual string GetQueryParam(string param, string def = null)
        {
            return this.GetQueryParam(this.QueryParams, param, def);
        }

        /// <summary>
        /// Returns false with null only when QueryParamsRegex is null; text with no matches still
        /// succeeds with an empty dictionary.
        /// </summary>
        public virtual bool TryBuildQueryParams(string queryString, out Dictionary<string, string> queryParams)
        {
            queryParams = null;
            if (this.QueryParamsRegex != null)
            {
                queryParams = new Dictionary<string, string>();
                for (var match = this.QueryParamsRegex.Match(queryString); match.Success; match = match.NextMatch())
                {
                    // A repeated key keeps the last value seen for it.
                    queryParams[match.Groups[1].Value] = match.Groups[2].Value;
                }
            }

            return queryParams != null;
        }

        /// <summary>
        /// Lookups are case-sensitive, so "HotDealsOnly" does not match "hotdealsonly"; a null
        /// dictionary or a missing key returns def.
        /// </summary>
        public virtual string GetQueryParam(IReadOnlyDictionary<string, string> queryParams, string param, string def = null)
        {
            string result;
            if (queryParams != null && queryParams.TryGetValue(param, out result))
            {
                return result;
            }

            return def;
        }

        public class UnsupportedUriException : Exception
        {
            public UnsupportedUriException(string message) : base(message)
            {
            }
        }
    }
}
