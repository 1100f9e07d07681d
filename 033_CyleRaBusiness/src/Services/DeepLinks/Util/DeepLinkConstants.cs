/*
 * Holds the schemes, hosts and keys used to recognize and build deep links, with arrays grouping
 * the accepted schemes and hosts and a base URL computed once when the type loads.
 */
namespace CyleRa.Business.Services.DeepLinks.Util
{
    public static class DeepLinkConstants
    {
        public const string CourseAppDeeplinkUrl = "Url";
        public const string NotificationId = "NotificationId";
        public const string BitlyAppId = "BITLY_APP_ID_PLACEHOLDER";
        public const bool IsBitlyEnabled = true;
        public const string SchemeHttp = "http";
        public const string SchemeHttps = "https";
        public const string SchemeApp = "cylera";
        public const string SchemeCourseApp = "golf";
        public const string AuthorityFull = "www.cylera.example";
        public const string AuthorityShort = "cylera.example";
        public const string AuthorityCourseApp = "golfcourse";
        public const string AuthorityValnolor = "cylera.smart.example";
        public const string SCAReturlUrl = "cylera.example";

        public const string AuthorityBitly = "short.example";
        /// <summary>
        /// The short-link scheme reuses the app scheme rather than a value of its own.
        /// </summary>
        public const string SchemeBitly = SchemeApp;
        public static string BaseDomainUrl { get; private set; }
        /// <summary>
        /// Holds four schemes; the short-link scheme is covered because it equals SchemeApp.
        /// </summary>
        public static readonly string[] Schemes = new[]{ SchemeHttp, SchemeHttps, SchemeApp, SchemeCourseApp };
        /// <summary>
        /// Holds four hosts; AuthorityBitly is not among them.
        /// </summary>
        public static readonly string[] Authorities = new[] { AuthorityFull, AuthorityShort, AuthorityValnolor, AuthorityCourseApp };

        /// <summary>
        /// Runs once before first use of the class, setting BaseDomainUrl to the https scheme
        /// followed by AuthorityFull; the private setter keeps outside code from changing it.
        /// </summary>
        static DeepLinkConstants()
        {
            var apiHost = AuthorityFull;
            BaseDomainUrl = "https://" + apiHost;
        }
    }
}
