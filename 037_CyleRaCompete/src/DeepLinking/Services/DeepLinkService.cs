/*
 * Turns a URI string into a DeepLink and announces it. TryOpenDeepLink checks the enable flag, and
 * GetDeepLink validates the string and checks its scheme and authority against the optional filter
 * before handing the Uri to the injected parser. An optional predicate may then veto the link.
 * Success raises OpenDeepLink, while any exception, including a veto, goes to DeepLinkError
 * instead of propagating, and the method returns false.
 */
using System;
using CyleRa.Compete.DeepLinking.Interfaces;
using CyleRa.Compete.DeepLinking.Models;
using CyleRa.Compete.DeepLinking.Util;
using CyleRa.Mobile.Util.UriQuery.Parser;

namespace CyleRa.Compete.DeepLinking.Services
{
    /// <summary>
    /// Parses URI strings into deep links and raises events to open them
    /// </summary>
    public class DeepLinkService : IDeepLinkService
    {
        protected IDeepLinkParser DeepLinkParser { get; }

        public DeepLinkService(IDeepLinkParser deepLinkParser)
        {
            this.DeepLinkParser = deepLinkParser ?? throw new ArgumentNullException(nameof(deepLinkParser));
        }

        public event EventHandler<DeepLink> OpenDeepLink;
        public event EventHandler<Exception> DeepLinkError;

        /// <summary>
        /// Returning false cancels the open; when no predicate is set, every parsed link is opened.
        /// </summary>
        public Func<DeepLink, bool> ShouldOpenDeepLink { get; set; }

        public IUriLinkFilter UriFilter { get; set; }

        /// <summary>
        /// Determines if deep linking should occur. The value of this property can be bound to specific feature availability or other enabler
        /// </summary>
        public bool DeepLinkingEnabled { get; set; } = true;

        public bool TryOpenDeepLink(string uriString, out DeepLink deepLink)
        {
            try
            {
                if (this.DeepLinkingEnabled)
                {
                    deepLink = this.GetDeepLink(uriString);

                    if (deepLink != null)
                    {
                        var openDeepLink = this.ShouldOpenDeepLink?.Invoke(deepLink) ?? true;

                        if (!openDeepLink)
                        {
                            // The veto is thrown rather than returned so that it reaches
                            // DeepLinkError with the cancelled link attached, then falls through
                            // to return false.
                            throw new DeepLinkOpenCancelledException(deepLink);
                        }

                        OpenDeepLink?.Invoke(this, deepLink);
                        return true;
                    }
                }
            }
            catch (Exception error)
            {
                DeepLinkError?.Invoke(this, error);
            }
            // Reached when linking is disabled, when the link is not allowed or not parsed, or
            // after an error; the out value is always null here.
            deepLink = null;
            return false;
        }

        protected virtual DeepLink GetDeepLink(string uriString)
        {
            if (string.IsNullOrWhiteSpace(uriString))
            {
                throw new DeepLinkInvalidException($"{nameof(uriString)} cannot be null or empty");
            }
            // The Uri constructor throws UriFormatException on a relative or malformed string, and
            // TryOpenDeepLink reports that through DeepLinkError.
            Uri uri = new Uri(uriString);
            // Lowercased so that lookups in the filter's sets match regardless of the input's
            // casing.
            var scheme = uri?.Scheme?.ToLower();
            var authority = uri?.Authority?.ToLower();
            if (uri == null ||
                string.IsNullOrWhiteSpace(scheme) ||
                string.IsNullOrWhiteSpace(authority))
            {
                throw new DeepLinkInvalidException($"{nameof(uriString)} has an invalid scheme, authority, and/or path");
            }

            // The parser is consulted only for allowed links, and a parse failure yields null
            // rather than an exception.
            if (this.IsDeepLinkAllowed(scheme, authority) &&
                this.DeepLinkParser.TryParseUri(uri, out DeepLink deepLink))
            {
                return deepLink;
            }
            return null;
        }

        /// <summary>
        /// Determines if a deep link is allowed via the white-listed scheme and authority
        /// </summary>
        /// <param name="uriScheme"></param>
        /// <param name="uriAuthority"></param>
        /// <returns></returns>
        protected virtual bool IsDeepLinkAllowed(string uriScheme, string uriAuthority)
        {
            if (this.UriFilter == null)
            {
                return true;
            }
            return this.UriFilter.GetSupportedAuthorities(uriScheme).Contains(uriAuthority);
        }
    }
}
