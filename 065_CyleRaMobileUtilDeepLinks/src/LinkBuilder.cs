using System;

namespace CyleRa.Mobile.Util.DeepLinks
{
    /// <summary>
    /// The purpose of this class is to get an absolute URL from a relative URL (link) and a protocol scheme (e.g. https).
    /// </summary>
    public class LinkBuilder
    {
        public const string UrlSchemeHttps = "https";

        /// <summary>
        /// Base URL does not have a trailing forward slash.
        /// </summary>
        public string BaseUrl { get; protected set; }

        public LinkBuilder(string baseUrl)
        {
            BaseUrl = SanitizeBaseUrl(baseUrl ?? throw new ArgumentNullException(nameof(baseUrl)));
        }

        public string GetAbsoluteUrl(string relativeUrl)
        {
            relativeUrl = SanitizeRelativeUrl(relativeUrl);

            var absUrl = string.Join("/", BaseUrl, relativeUrl);

            return absUrl;
        }

        public string GetAbsoluteUrl(string relativeUrlFormat, params string[] args)
        {
            // Braces in the format string are placeholders, so literal braces must be doubled.
            return GetAbsoluteUrl(string.Format(relativeUrlFormat, args));
        }

        public static string SanitizeBaseUrl(string baseUrl)
        {
            baseUrl = baseUrl?.Trim();
            baseUrl = baseUrl?.TrimEnd('/');

            return baseUrl;
        }

        public static string SanitizeRelativeUrl(string relativeUrl)
        {
            relativeUrl = relativeUrl?.Trim();
            relativeUrl = relativeUrl?.TrimStart('/');
            
            return relativeUrl;
        }
    }
}
