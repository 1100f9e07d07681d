/*
 * Turns a URI string into a DeepLink and announces it through events. Callers pass strings to
 * TryOpenDeepLinkAsync or to its fire-and-forget wrapper. Until SetAppIsReady runs, the string is
 * parked in a single slot instead of being opened; after that, the call first waits for the shared
 * AppConfigService config load and an optional delay. The synchronous TryOpenDeepLink validates
 * the string in GetDeepLink, checks the scheme and authority against DeepLinkFilter, picks a Kind
 * and query in ProcessDeepLink, asks ShouldOpenDeepLink for consent and raises OpenDeepLink.
 * Exceptions on that path, including a refused consent, are reported through DeepLinkError and are
 * not thrown to the caller.
 */
using CyleRa.Business.Features;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Mobile.Util.UriQuery.Model;
using CyleRa.Mobile.Util.UriQuery.Parser;
using CyleRa.Model;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.DeepLinks
{
    /// <summary>
    /// Subclasses can replace the parsing and routing steps, because GetDeepLink,
    /// IsDeepLinkAllowed, ProcessDeepLink, TryOpenDeepLinkAsync and SetAppIsReady are all virtual.
    /// </summary>
    public class DeepLinkService : IDeepLinkService
    {
        #region Constants/Fields

        /// <summary>
        /// Set to true only by SetAppIsReady and never reset here; while it is false,
        /// TryOpenDeepLinkAsync queues the link instead of opening it.
        /// </summary>
        protected bool AppIsReady = false;

        /// <summary>
        /// Holds at most one pending URI. Each call made before the app is ready overwrites the
        /// previous one, so only the last link reaches SetAppIsReady.
        /// </summary>
        protected string QueuedDeepLink { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Raised synchronously inside TryOpenDeepLink. An exception thrown by a handler is
        /// therefore caught there, reported through DeepLinkError, and makes the call return false.
        /// </summary>
        public event EventHandler<DeepLink> OpenDeepLink;

        /// <summary>
        /// Receives validation failures, Uri parsing exceptions, parser exceptions, exceptions from
        /// OpenDeepLink handlers, and DeepLinkOpenCancelledException when consent is refused.
        /// </summary>
        public event EventHandler<Exception> DeepLinkError;

        #endregion

        #region Properties

        /// <summary>
        /// When false, TryOpenDeepLink returns false without parsing and without raising either
        /// event.
        /// </summary>
        public bool DeepLinkingEnabled { get; set; } = true;

        /// <summary>
        /// Optional consent hook. When it is null the link opens; when it returns false the open is
        /// cancelled and reported as a DeepLinkOpenCancelledException.
        /// </summary>
        public Func<DeepLink, bool> ShouldOpenDeepLink { get; set; }

        /// <summary>
        /// When null, every scheme and authority is accepted.
        /// </summary>
        public IUriLinkFilter DeepLinkFilter { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns true with the built link only after OpenDeepLink has been raised; in every other
        /// outcome the out value is null and the result is false.
        /// </summary>
        public bool TryOpenDeepLink(string uriString, out DeepLink deepLink)
        {
            try
            {
                if (DeepLinkingEnabled)
                {
                    deepLink = GetDeepLink(uriString);
                    if (deepLink != null)
                    {
                        var callback = ShouldOpenDeepLink?.Invoke(deepLink);
                        // A missing hook yields a null bool?, which counts as consent.
                        var shouldOpenDeepLink = callback ?? true;
                        if (!shouldOpenDeepLink)
                        {
                            // Thrown inside the try so that the cancellation takes the same
                            // DeepLinkError path as other failures, carrying the rejected link for
                            // handlers.
                            throw new DeepLinkOpenCancelledException(deepLink);
                        }
                        OpenDeepLink?.Invoke(this, deepLink);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                DeepLinkError?.Invoke(this, ex);
            }

            // Reached when linking is disabled, when GetDeepLink returned null, or after an
            // exception was caught.
            deepLink = null;
            return false;
        }

        public void TryOpenDeepLink(string uriString)
        {
            // The task is not awaited, so its bool result is discarded; a queued or failed open is
            // visible only through the events or the queued slot.
            Task.Run(() => TryOpenDeepLinkAsync(uriString));
        }

        /// <summary>
        /// Returns true only when the link was opened. A queued link returns false, even though
        /// SetAppIsReady may open it later.
        /// </summary>
        public virtual async Task<bool> TryOpenDeepLinkAsync(string uriString, int delayMillis = 0)
        {
            if (!AppIsReady)
            {
                QueuedDeepLink = uriString;
                return false;
            }
            // Opening waits until the shared config load completes and then waits the optional
            // delay; with the default of 0 the delay completes at once.
            await AppConfigService.Shared.WaitForConfigLoad();
            await Task.Delay(delayMillis);
            TryOpenDeepLink(uriString, out DeepLink deepLink);
	        // The out value is null on every failure path, so this equals the boolean that
	        // TryOpenDeepLink returned.
	        return deepLink != null;
        }

        /// <summary>
        /// When the filter rejects the scheme or authority, the result keeps Kind UnknownUrl with
        /// the generic query. It is still non-null, so such a link is still opened with that kind.
        /// </summary>
        protected virtual DeepLink GetDeepLink(string uriString)
        {
            if (string.IsNullOrWhiteSpace(uriString))
            {
                throw new DeepLinkInvalidException($"{nameof(uriString)} cannot be null or empty");
            }

            // Throws UriFormatException for relative or malformed strings; the caller reports it
            // through DeepLinkError.
            var uri = new Uri(uriString);

            var uriScheme = uri?.Scheme?.ToLower();
            var uriAuthority = uri?.Authority?.ToLower();
            var uriPath = uri?.AbsolutePath?.ToLower();

            // A string that parsed as a URI but has an empty host fails here.
            if (string.IsNullOrWhiteSpace(uriScheme) || string.IsNullOrWhiteSpace(uriAuthority) ||
                string.IsNullOrWhiteSpace(uriPath))
            {
                throw new DeepLinkInvalidException($"{nameof(uriString)} has an invalid scheme, authority, and/or path");
            }

            // The generic query is built from the original-case string, so query values keep their
            // case while routing uses the lowercased parts.
            var parser = new UriQuery.Builder(uriString);
            var query = parser.Build();
            var deepLink = new DeepLink
            {
                Kind = DeepLink.Type.UnknownUrl,
                Query = query
            };

            if (IsDeepLinkAllowed(uriScheme, uriAuthority))
            {
                ProcessDeepLink(uriString, uriPath, ref deepLink, uri);
            }

            return deepLink;
        }

        protected virtual bool IsDeepLinkAllowed(string uriScheme, string uriAuthority)
        {
            // Compares against the lowercased authority, so with default string equality the
            // filter's entries must be lowercase to match.
            return DeepLinkFilter?.GetSupportedAuthorities(uriScheme).Contains(uriAuthority) ?? true;
        }

        /// <summary>
        /// Branches are tried top to bottom and the first match wins. The Contains checks match
        /// anywhere in the path, so a new, more specific route must sit above any broader Contains
        /// check that would also match it. Branches that set only Kind keep the generic query built
        /// in GetDeepLink. Nothing matching ends as CyleRaUnmatchedUrl.
        /// </summary>
        protected virtual void ProcessDeepLink(string uriString, string uriPath, ref DeepLink deepLink, Uri uri)
        {
            // route common deep links to SearchTeeTimes type
            if (uriPath.Equals("/tee-times/search") &&
                DeepLinkParser.TryParseSearchQuery(uriString, out SearchQuery query))
            {
                // Here and in the later Equals branches, exact equality is checked against the
                // lowercased path, while every parser receives the original-case uriString.
                deepLink.Kind = DeepLink.Type.SearchTeeTimes;
                deepLink.Query = query;
            }
            // get custom query
            else if (DeepLinkParser.TryParseSearchCustomQuery(uriString, uriPath, out SearchQuery customQuery))
            {
                deepLink.Kind = DeepLink.Type.SearchTeeTimes;
                deepLink.Query = customQuery;
            }
            // get destination query
            else if (DeepLinkParser.TryParseSearchDestinationQuery(uriString, uriPath, out SearchQuery destinatonQuery))
            {
                deepLink.Kind = DeepLink.Type.SearchTeeTimes;
                deepLink.Query = destinatonQuery;
            }
            // get facility details query
            else if (DeepLinkParser.TryParseFacilityPath(uriString, uriPath,
                         out FacilityQuery facilityTeeTimesQuery))
            {
                deepLink.Kind = DeepLink.Type.Facility;
                deepLink.Query = facilityTeeTimesQuery;
            }
            // get specific facility teetimes query
            else if (DeepLinkParser.TryParseOpenSpecificFacilityTeetimesPath(uriString, uriPath,
                         out SpecificFacilityTeetimesQuery specificFacilityTeetimesQuery))
            {
                deepLink.Kind = DeepLink.Type.Facility;
                deepLink.Query = specificFacilityTeetimesQuery;
            }
            // get show facility details query
            else if (DeepLinkParser.TryParseOpenFacilityDetailsPath(uriString, uriPath,
                         out ShowFacilityDetailsQuery showFacilityDetailsQuery))
            {
                deepLink.Kind = DeepLink.Type.Facility;
                deepLink.Query = showFacilityDetailsQuery;
            }
            // get write facility review query
            else if (DeepLinkParser.TryParseOpenWriteFacilityReviewPath(uriString, uriPath,
                         out ShowReviewFacilityQuery showReviewFacilityQuery))
            {
                deepLink.Kind = DeepLink.Type.Facility;
                deepLink.Query = showReviewFacilityQuery;
            }
            // get start scoring query
            else if (DeepLinkParser.TryParseStartScoringPath(uriString, uriPath,
                         out Business.DeepLinks.Models.Queries.StartScoringQuery startScoringQuery))
            {
                deepLink.Kind = DeepLink.Type.Facility;
                deepLink.Query = startScoringQuery;
            }
            // route checkout flow type
            else if (DeepLinkParser.TryParseCheckoutFlowTeeTimeDetailsPath(uriString, uriPath, out CheckoutFlowQuery checkoutFlowQuery))
            {
                deepLink.Kind = DeepLink.Type.CheckoutFlowTeeTimeDetails;
                deepLink.Query = checkoutFlowQuery;
            }
            // route VIP product type
            else if (DeepLinkParser.TryParseVipLandingQuery(uriString, out VipLandingQuery vipLandingQuery))
            {
                deepLink.Kind = DeepLink.Type.VipProductLanding;
                deepLink.Query = vipLandingQuery;
            }
            else if (DeepLinkParser.TryParseVipProductCheckoutQuery(uriString, uriPath, out VipProductQuery vipProductQuery))
            {
                deepLink.Kind = DeepLink.Type.VipProductCheckout;
                deepLink.Query = vipProductQuery;
            }
            else if (uriPath.Equals("/customer/login"))
            {
                deepLink.Kind = DeepLink.Type.AccountLogin;
            }
            else if (uriPath.Equals("/account/create"))
            {
                deepLink.Kind = DeepLink.Type.AccountCreate;
            }
            else if (uriPath.Equals("/my/profile/edit"))
            {
                deepLink.Kind = DeepLink.Type.AccountProfile;
            }
            else if (uriPath.Equals("/account/payments"))
            {
                deepLink.Kind = DeepLink.Type.AccountPayments;
            }
            else if (uriPath.Equals("/account/booking-history"))
            {
                deepLink.Kind = DeepLink.Type.AccountReservationHistory;
            }
            else if (DeepLinkParser.TryParseReservation(uriString, out ReservationQuery reservationQuery))
            {
                deepLink.Kind = DeepLink.Type.AccountReservation;
                deepLink.Query = reservationQuery;
            }
            else if (uriPath.Equals("/account/memberships"))
            {
                deepLink.Kind = DeepLink.Type.AccountMemberships;
            }
            else if (uriPath.Equals("/account/rewards"))
            {
                deepLink.Kind = DeepLink.Type.AccountRewardsDashboard;
            }
            else if (DeepLinkParser.TryParseRewardEarnedPath(uriString, uriPath, out RewardEarnedQuery rewardEarnedQuery))
            {
                deepLink.Kind = DeepLink.Type.AccountRewardEarned;
                deepLink.Query = rewardEarnedQuery;
            }
            else if (uriPath.Equals("/tee-times/favorites"))
            {
                deepLink.Kind = DeepLink.Type.AccountFavorites;
            }
            else if (uriPath.Equals("/my/profile"))
            {
                // uri.ToString() keeps the fragment, so "/my/profile#tabReferrals" selects the
                // referrals kind, and the same path without that fragment opens the user's own
                // profile; this match is case-sensitive.
                if (uri.ToString().Contains("#tabReferrals"))
                    deepLink.Kind = DeepLink.Type.LanreDorReferrals;
                else
                    deepLink.Kind = DeepLink.Type.SocialMyProfile;
            }
            else if (uriPath.Equals("/my/friends"))
            {
                deepLink.Kind = DeepLink.Type.SocialMyFriends;
            }
            else if (DeepLinkParser.TryParseUserProfilePath(uriString, uriPath, out UserProfileQuery userProfileQuery))
            {
                deepLink.Kind = DeepLink.Type.SocialUserProfile;
                deepLink.Query = userProfileQuery;
            }
            else if (DeepLinkParser.TryParseFriendListPath(uriString, uriPath, out FriendListQuery friendListQuery))
            {
                deepLink.Kind = DeepLink.Type.SocialUserFriends;
                deepLink.Query = friendListQuery;
            }
            else if (DeepLinkParser.TryParseReservationInvitePath(uriString, uriPath, out ReservationInviteQuery reservationInviteQuery))
            {
                deepLink.Kind = DeepLink.Type.SocialReservationInvite;
                deepLink.Query = reservationInviteQuery;
            }
            else if (uriPath.Equals("/"))
            {
                deepLink.Kind = DeepLink.Type.Home;
            }
            else if (uriPath.Equals("/support/about-us"))
            {
                deepLink.Kind = DeepLink.Type.AboutUs;
            }
            else if (uriPath.Equals("/vip") || uriPath.Contains("/membership/lanredor"))
            {
                // Both the exact "/vip" path and any path containing "/membership/lanredor" land
                // on this kind.
                deepLink.Kind = DeepLink.Type.VIPLanding;
            }
            else if (uriPath.Equals("/gps/course"))
            {
                deepLink.Kind = DeepLink.Type.CourseGPS;
            }
            else if (uriPath.Equals("/golfer/scorecard"))
            {
                deepLink.Kind = DeepLink.Type.GolferScorecard;
            }
            else if (uriPath.Equals("/contact/feedback"))
            {
                deepLink.Kind = DeepLink.Type.FeedbackScreen;
            }
            else if (uriPath.Equals("/promotion/view") && DeepLinkParser.TryParsePromoQuery(uriString, out PromoQuery promoQuery))
            {
                deepLink.Kind = DeepLink.Type.PromotionScreen;
                deepLink.Query = promoQuery;
            }
            else if (uriString.Contains("app.deeplinks.example"))
            {
                // This test looks at the whole uriString, so it matches that text in the host and
                // also anywhere in the path or query.
                deepLink.Kind = DeepLink.Type.Valnolor;
            }
            else if (DeepLinkParser.TryParseFacilitySearchPath(uriString, out FacilitySearchQuery facilitySearchQuery))
            {
                deepLink.Kind = DeepLink.Type.FacilitySearch;
                deepLink.Query = facilitySearchQuery;
            }
            else if (uriPath.Equals("/smartplay") || uriPath.Equals("/smart-play") ||
                     uriPath.Contains("/smart-play/facility"))
            {
                // Any path containing "/smart-play/facility" is taken here, ahead of the SmartPlay
                // facility parser below.
                deepLink.Kind = DeepLink.Type.SmartPlay;
            }
            else if (DeepLinkParser.TryParseFacilitySmartPlayPath(uriString,
                         out Business.DeepLinks.Models.Queries.SmartPlayFacilityQuery smartPlayFacilityQuery))
            {
                deepLink.Kind = DeepLink.Type.SmartPlayMenu;
                deepLink.Query = smartPlayFacilityQuery;
            }
            else if (uriPath.Contains("/smart-play/orders") && DeepLinkParser.TryParseSmartPlay(uriString, out Business.DeepLinks.Models.Queries.SmartPlayQuery smartPlayQuery))
            {
                deepLink.Kind = DeepLink.Type.SmartPlayOrderHistory;
                deepLink.Query = smartPlayQuery;
            }
            else if (uriPath.Contains("/smart-play/pay-check-in") && DeepLinkParser.TryParseSmartPlayPayCheckIn(
                         uriString,
                         out Business.DeepLinks.Models.Queries.SmartPlayPayCheckInQuery smartPlayPayCheckInQuery))
            {
                deepLink.Kind = DeepLink.Type.SmartPlayPayCheckIn;
                deepLink.Query = smartPlayPayCheckInQuery;
            }
            else if (uriPath.Contains("/freegolf"))
            {
                deepLink.Kind = DeepLink.Type.FreeGolf;
            }
            else if (uriPath.Contains("/join-lanredor") && DeepLinkParser.TryParseJoinLanreDorReferral(
                         uriString,
                         out Business.DeepLinks.Models.Queries.JoinLanreDorReferralQuery joinLanreDorReferralQuery))
            {
                deepLink.Kind = DeepLink.Type.JoinLanreDorWithReferral;
                deepLink.Query = joinLanreDorReferralQuery;
            }
            else if (uriPath.Contains("/inbox/promotions"))
            {
                deepLink.Kind = DeepLink.Type.InboxPromotions;
            }
            else if (uriPath.Contains("/inbox/notifications"))
            {
                deepLink.Kind = DeepLink.Type.InboxNotifications;
            }
            else if (uriPath.Contains("/home/tab1"))
            {
                deepLink.Kind = DeepLink.Type.HomeTab1;
            }
            else if (uriPath.Contains("/home/tab2"))
            {
                deepLink.Kind = DeepLink.Type.HomeTab2;
            }
            else if (uriPath.Contains("/home/tab3"))
            {
                deepLink.Kind = DeepLink.Type.HomeTab3;
            }
            else if (DeepLinkParser.TryParseOpenSpecificHomeTab(uriString, uriPath,
                         out SpecificHomeTabQuery specificHomeTabQuery))
            {
                deepLink.Kind = DeepLink.Type.HomeTab;
                deepLink.Query = specificHomeTabQuery;
            }
            else if (DeepLinkParser.TryParseOpenSpecificFacilityOnlineStorePath(uriString, uriPath, out SpecificFacilitiesOnlineStoreQuery specificFacilityOnlineStoreQuery))
            {
                deepLink.Kind = DeepLink.Type.OnlineStore;
                deepLink.Query = specificFacilityOnlineStoreQuery;
            }
            else if (uriPath.Contains("/onlinestore"))
            {
                // Fallback for online-store paths that the specific parser rejected. The query
                // stays the generic one, so the view model passes no facility ids.
                deepLink.Kind = DeepLink.Type.OnlineStore;
            }
            else
            {
                // The view model sends this kind to its error handler, which opens the query's
                // SourceUri when it is set.
                deepLink.Kind = DeepLink.Type.CyleRaUnmatchedUrl;
            }

        }

        /// <summary>
        /// Call once the UI can navigate; this opens whatever link TryOpenDeepLinkAsync queued.
        /// </summary>
        public virtual void SetAppIsReady()
        {
            AppIsReady = true;
            // The flag is set first so that this call opens the link and does not queue it again.
            // The argument is fixed before the background task starts, so clearing the slot next
            // does not lose it. With nothing queued, null is passed, and GetDeepLink's empty check
            // makes the service raise DeepLinkError with a DeepLinkInvalidException.
            TryOpenDeepLink(QueuedDeepLink);
            QueuedDeepLink = null;
        }

        #endregion
    }
}
