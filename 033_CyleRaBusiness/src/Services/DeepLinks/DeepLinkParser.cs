/*
 * Turns app deep links into typed query objects that the rest of the app uses to open a screen.
 * Each public TryParse method takes the full link, and usually its path, and either matches one of
 * the regex patterns below or hands the link to a dedicated query parser. It returns true with the
 * query in its out parameter, or false with the query left null. Patterns that take a facility id
 * also accept the literal "default", which is replaced by the configured main facility. The
 * search-related methods also write the query's date, location, radius, players and other settings
 * into the shared tee-times filters provider as a side effect. None of the public parse methods
 * calls another, so callers can try them in any order.
 */
using Cylera.Mobile.Services.Authentication.ViewModels;
using CyleRa.Business.DeepLinks.Models.Queries;
using CyleRa.Mobile.ImageService;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Mobile.Util.UriQuery.Model;
using CyleRa.Mobile.Util.UriQuery.Parser;
using CyleRa.Model;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CyleRa.Business.Services.DeepLinks
{
    /// <summary>
    /// Keeps no per-call state: every pattern is a string compiled into a new Regex on each call.
    /// The only shared state touched is the filters provider, which is resolved through Locator.
    /// </summary>
    public static class DeepLinkParser
    {
        #region Paths

        /// <summary>
        /// Not anchored at the end, so "/tee-times/facility/5/tee-time/77/extra" still matches,
        /// with facility 5 and tee time rate 77.
        /// </summary>
        private static string DeepLinkRouteCheckoutRegex = @"^/tee-times/facility/(?<facilityId>[0-9]+)/tee-time/(?<teeTimeRateId>[0-9]+)";

        /// <summary>
        /// Public, unlike most patterns here, and matched against the whole link rather than the
        /// path. It therefore only accepts https links whose host has this shape and that carry a
        /// non-empty path.
        /// </summary>
        public static string DeepLinkExternalURLRegex = @"^https://golfcourse[0-9]*.example/.+";
        /// <summary>
        /// The id is either digits or the word "default", which each parser maps to the main
        /// facility. Anything after "/details" is ignored.
        /// </summary>
        private static string DeepLinkRouteFacilityDetailsRegex = @"^/courses/(?<facilityId>[0-9]+|default)/details";
        /// <summary>
        /// The group is repeated through the comma suffix, so "/onlinestore/facility/12,34" records
        /// two captures, 12 and 34, under the same group name. Group.Value only holds the last
        /// capture, so the parser reads Captures instead.
        /// </summary>
        private static string DeepLinkRouteSpecificFacilityOnlineStoreRegex = @"^/onlinestore/facility/(?<facilityId>[0-9]+)(,(?<facilityId>[0-9]+))*";
        /// <summary>
        /// Requires "/search-specific" right after the id. This keeps it apart from the
        /// "/search/#weekday=" and "/search/#daysout=" patterns, which share the same prefix.
        /// </summary>
        private static string DeepLinkRouteSpecificFacilityTeetimesRegex = @"^/tee-times/facility/(?<facilityId>[0-9]+|default)/search-specific";
        /// <summary>
        /// A slash is required before the index, so "/home/tab/2" matches with index 2, but the
        /// "/home/tab1" style constants further down do not.
        /// </summary>
        private static string DeepLinkRouteSpecificHomeTabRegex = @"^/home/tab/(?<homeTabIndex>[0-9]+)";
        private static string DeepLinkRouteFacilityReviewRegex = @"^/courses/(?<facilityId>[0-9]+|default)/write-review";
        private static string DeepLinkStartScoringRegex = @"^/courses/(?<facilityId>[0-9]+|default)/start-scoring";
        /// <summary>
        /// Anchored at both ends, so only a bare "/courses/123" matches. "/courses/123/details" and
        /// "/courses/default" do not.
        /// </summary>
        private static string DeepLinkRouteFacilityRegex = @"^/courses/(?<facilityId>[0-9]+)$";
        /// <summary>
        /// The name may only contain letters and hyphens. For
        /// "/tee-times/facility/123-pebble-creek/search" this gives id 123 and name "pebble-creek",
        /// which is later normalized.
        /// </summary>
        private static string DeepLinkRouteFacilitySearchRegex = @"^/tee-times/facility/(?<facilityId>[0-9]+)-(?<facilityName>[a-zA-Z-]+)/search";
        /// <summary>
        /// Has no ^ anchor and contains a "#" fragment, so it is run against the full link, not the
        /// path. The single digit 0–6 is cast straight to DayOfWeek, where 0 is Sunday and 6 is
        /// Saturday.
        /// </summary>
        private static string DeepLinkRouteFacilitySearchWeekdayRegex = @"/tee-times/facility/(?<facilityId>[0-9]+|default)/search/#weekday=(?<facilityWeekday>[0-6]{1})";
        /// <summary>
        /// Also has no anchor and is matched against the full link. Any number of digits is
        /// accepted here, so "#daysout=3" means three days after now.
        /// </summary>
        private static string DeepLinkRouteFacilitySearchDaysOutRegex = @"/tee-times/facility/(?<facilityId>[0-9]+|default)/search/#daysout=(?<facilityDaysOut>[0-9]+)";
        /// <summary>
        /// Matched against the full link with no anchor, so it can match anywhere in the string,
        /// including after the host.
        /// </summary>
        private static string DeepLinkSmartPlayMenuRegex = @"/smart-play/(?<facilityId>[0-9]+|default)/menu";
        private static string RouteGolferProfileRegex => @"^/golfer/(?<profileId>[0-9]+)$";
        private static string RouteFriendListProfileRegex => @"^/golfer/(?<profileId>[0-9]+)/friends$";
        private static string DeepLinkRouteVipProductCheckoutRegex => @"^/membership/subscribe/(?<vipProductIds>[0-9]+)$";
        /// <summary>
        /// The trailing "/login" is optional and not captured, so "/reservation-invite/42" and
        /// "/reservation-invite/42/login" produce the same reservation id.
        /// </summary>
        private static string DeepLinkRouteReservationInviteRegex => @"^/reservation-invite/(?<reservationId>[0-9]+)(?:/login)?$";
        private static string DeepLinkRouteRewardEarnedRegex => @"^/account/reward-history/(?<rewardId>[0-9]+)/details$";

        public const string RouteSearchTeeTimes = "/tee-times/search";
        public const string RouteAccountLogin = "/customer/login";
        public const string RouteAccountCreate = "/account/create";
        public const string RouteAccountProfile = "/my/profile/edit";
        public const string RouteAccountPayments = "/account/payments";
        public const string RouteAccountReservationHistory = "/account/booking-history";
        public const string RouteAccountMemberships = "/account/memberships";
        public const string RouteAccountRewards = "/account/rewards";
        public const string RouteAccountFavorites = "/tee-times/favorites";
        public const string RouteSocialMyProfileScreen = "/my/profile";
        /// <summary>
        /// Starts with "#", so this is a fragment and has to be compared against the part of a link
        /// after the hash, not against a path.
        /// </summary>
        public const string RouteGpReferralsDashboardLandingPageFragment = "#tabReferrals";
        public const string RouteSocialMyFriendsScreen = "/my/friends";
        public const string RouteHome = "/";
        public const string RouteAboutUs = "/support/about-us";
        public const string RouteVIPLanding = "/vip";
        public const string RouteJoinLanreDorReferralCode = "/join-lanredor";
        public const string RouteLanreDorLanding = "/membership/lanredor";
        public const string RouteCourseGPS = "/gps/course";
        public const string RouteGolferScorecard = "/golfer/scorecard";
        public const string RouteFeedbackScreen = "/contact/feedback";
        public const string RoutePromotionScreen = "/promotion/view";
        public const string RouteSmartPlay = "/smartplay";
        public const string RouteSmartPlayMenu = "/smartplay/menu";
        public const string RouteSmart_PlayMenu = "/smart-play/menu";
        public const string RouteSmart_Play = "/smart-play";
        public const string RouteFreeGolf = "/freegolf";
        public const string RouteSmart_PlayFacility = "/smart-play/facility";
        public const string RouteSmart_PlayPayCheckIn = "/smart-play/pay-check-in";
        public const string RouteSmart_PlayOrders = "/smart-play/orders";
        public const string RouteFacilitySearch = "/facilitysearch";
        #endregion

        #region Queries

        public const string RouteSearchPrivateClubs = "/private-golf-clubs";
        public const string RouteSearchCustomCoursesNearMe = "/tee-times/courses-near-me";
        public const string RouteSearchCustomBestNearMe = "/tee-times/best-golf-courses-near-me";
        public const string RouteSearchCustomHotDeals = "/tee-times/hot-deals";
        public const string RouteSearchCustomHotDealsAlternate = "/hot-deals";
        public const string RouteSearchCustomDealTimes = "/tee-times/deal-times";
        public const string RouteSearchCustomDealTimesAlternate = "/deal-times";
        public const string RouteSearchCustomDealTimesSearch = "/deal-times/search";
        public const string RouteSearchCustomPlayNine = "/go-play/play-nine";
        public const string RouteSearchCustomPlayFast = "/go-play/play-fast";
        public const string RouteSearchCustomPlayWalk = "/go-play/play-walk";
        public const string RouteSearchCustomPlaySingle = "/go-play/play-single";
        public const string RouteSearchCustomPlaytwilight = "/go-play/twilight-golf-near-me";

        /// <summary>
        /// Destination searches are only considered when the lowercased path contains one of these
        /// two prefixes. They are tested as substrings, not as path starts.
        /// </summary>
        public const string RouteSearchDestinationPrefix = "/destination";
        public const string RouteSearchCoursesNearPrefix = "/golf-courses-near-";

        /// <summary>
        /// Each city has a pair of constants: a slug for "/destination" links and a short name for
        /// "/golf-courses-near-" links. Either one selects the city. For example,
        /// "/golf-courses-near-las-vegas" contains "las-vegas".
        /// </summary>
        public const string RouteSearchDestinationPhoenix = "/9-phoenix-scottsdale";
        public const string RouteSearchCoursesNearPhoenix = "phoenix-scottsdale";
        public const string RouteSearchDestinationOrlando = "/41-orlando";
        public const string RouteSearchCoursesNearOrlando = "orlando";
        public const string RouteSearchDestinationLasVegas = "/104-las-vegas";
        public const string RouteSearchCoursesNearLasVegas = "las-vegas";
        public const string RouteSearchDestinationMiami = "/38-miami";
        public const string RouteSearchCoursesNearMiami = "miami";
        public const string RouteSearchDestinationToronto = "/167-toronto";
        public const string RouteSearchCoursesNearToronto = "toronto";
        public const string RouteSearchDestinationPalmSprings = "/20-palm-springs";
        public const string RouteSearchCoursesNearPalmSprings = "palm-springs";
        public const string RouteSearchDestinationMyrtleBeach = "/134-myrtle-beach";
        public const string RouteSearchCoursesNearMyrtleBeach = "myrtle-beach";
        public const string RouteSearchDestinationSanFrancisco = "/23-san-francisco";
        public const string RouteSearchCoursesNearSanFrancisco = "san-francisco";
        public const string RouteSearchDestinationAtlanta = "/45-atlanta";
        public const string RouteSearchCoursesNearAtlanta = "atlanta";
        public const string RouteSearchDestinationTampa = "/43-tampa";
        public const string RouteSearchCoursesNearTampa = "tampa";
        public const string RouteSearchDestinationChicago = "/56-chicago";
        public const string RouteSearchCoursesNearChicago = "chicago";
        public const string RouteSearchDestinationNewYork = "/110-new-york-metro";
        public const string RouteSearchCoursesNearNewYork = "new-york-metro";
        public const string RouteSearchDestinationPhiladelphia = "/126-philadelphia";
        public const string RouteSearchCoursesNearPhiladelphia = "philadelphia";
        public const string RouteSearchDestinationHawaii = "/166-hawaii";
        public const string RouteSearchCoursesNearHawaii = "hawaii";
        public const string RouteSearchDestinationDenver = "/30-denver";
        public const string RouteSearchCoursesNearDenver = "denver";
        public const string RouteSearchDestinationSanDiego = "/22-san-diego";
        public const string RouteSearchCoursesNearSanDiego = "san-diego";
        public const string RouteSearchDestinationDallasFtWorth = "/143-dallas-ft-worth";
        public const string RouteSearchCoursesNearDallasFtWorth = "dallas-ft-worth";

        #endregion

        #region Regex group labels

        /// <summary>
        /// These must be identical to the group names written inside the patterns. Looking up an
        /// unknown name in GroupCollection returns an unsuccessful group with an empty Value, so a
        /// mismatch makes TryParse fail quietly instead of throwing.
        /// </summary>
        public const string RegexGroupLabelProfileId = "profileId";
        public const string RegexGroupLabelFacilityId = "facilityId";
        public const string RegexGroupLabelFacilityName = "facilityName";
        public const string RegexGroupLabelTeeTimeRateId = "teeTimeRateId";
        public const string RegexGroupLabelReservationId = "reservationId";
        public const string RegexGroupLabelPrimaryReservationId = "primaryReservationId";
        public const string RegexGroupLabelReservationInviteId = "reservationInviteId";
        public const string RegexGroupLabelRewardId = "rewardId";
        public const string RegexGroupLabelVipProductIds = "vipProductIds";
        public const string RegexGroupLabelFacilityDaysOut = "facilityDaysOut";
        public const string RegexGroupLabelFacilityWeekday = "facilityWeekday";
        public const string RegexGroupLabelHomeTabIndex = "homeTabIndex";
        #endregion
        /// <summary>
        /// Accepted in place of a numeric facility id. The parsers replace it with
        /// CyleraConfigConstant.MainFacilityId, and if that is unset GetValueOrDefault yields 0, so
        /// the query is built for facility 0.
        /// </summary>
        public const string DefaultFacilityPath = "default";
        public const string RouteInboxPromotions = "/inbox/promotions";
        public const string RouteInboxNotifications = "/inbox/notifications";
        public const string RouteHomeTab1 = "/home/tab1";
        public const string RouteHomeTab2 = "/home/tab2";
        public const string RouteHomeTab3 = "/home/tab3";
        public const string RouteHomeTab = "/home/tab";
        public const string RouteOnlineStore = "/onlinestore";


        #region Queries

        /// <summary>
        /// Both ids must be in the path and must fit in an int. If either number overflows,
        /// int.TryParse fails, no query is built, and the method returns false.
        /// </summary>
        public static bool TryParseCheckoutFlowTeeTimeDetailsPath(string uriString, string uriPath, out CheckoutFlowQuery checkoutFlowQuery)
        {
            checkoutFlowQuery = null;

            Regex facilityDetailsRegex = new Regex(DeepLinkRouteCheckoutRegex);
            var match = facilityDetailsRegex.Match(uriPath);

            if (match.Success && int.TryParse(match.Groups[RegexGroupLabelFacilityId].Value, out int facilityId)
                              && int.TryParse(match.Groups[RegexGroupLabelTeeTimeRateId].Value, out int teeTimeRateId))
            {
                checkoutFlowQuery = new CheckoutFlowQuery.Builder(uriString)
                    .SetFacilityId(facilityId)
                    .SetTeeTimeRateId(teeTimeRateId)
                    .Build();
            }

            return checkoutFlowQuery != null;
        }

        /// <summary>
        /// Only reports a match and builds no query. The caller decides what to do with a link that
        /// points to an external course site.
        /// </summary>
        public static bool TryParseExternalURLDeepLink(string uriString)
        {
            Regex externalRegex = new Regex(DeepLinkExternalURLRegex);
            var match = externalRegex.Match(uriString);
            
            return match.Success;
        }

        /// <summary>
        /// If the id is numeric, it is used directly. If the id is "default", the main facility is
        /// used. Any other value cannot get past the pattern, and a numeric id that overflows int
        /// falls through both branches and yields false.
        /// </summary>
        public static bool TryParseOpenFacilityDetailsPath(string uriString, string uriPath, out ShowFacilityDetailsQuery showFacilityDetailsQuery)
        {
            showFacilityDetailsQuery = null;

            Regex facilityDetailsRegex = new Regex(DeepLinkRouteFacilityDetailsRegex);
            var match = facilityDetailsRegex.Match(uriPath);

            if (match.Success)
            {
                if (int.TryParse(match.Groups[RegexGroupLabelFacilityId].Value, out int facilityId))
                {
                    showFacilityDetailsQuery = new ShowFacilityDetailsQuery(uriString, facilityId);
                }
                else if (match.Groups[RegexGroupLabelFacilityId].Value == DefaultFacilityPath)
                {
                    showFacilityDetailsQuery = new ShowFacilityDetailsQuery(uriString, (int)CyleraConfigConstant.MainFacilityId.GetValueOrDefault());
                }
            }

            return showFacilityDetailsQuery != null;
        }

        /// <summary>
        /// Every captured id must parse to a non-zero int. So "/onlinestore/facility/0" or an id
        /// too large for int (TryParse leaves 0) rejects the whole link instead of dropping that
        /// one id.
        /// </summary>
        public static bool TryParseOpenSpecificFacilityOnlineStorePath(string uriString, string uriPath, out SpecificFacilitiesOnlineStoreQuery specificFacilitiesOnlineStoreQuery)
        {
            specificFacilitiesOnlineStoreQuery = null;

            Regex facilityOnlineStoreRegex = new Regex(DeepLinkRouteSpecificFacilityOnlineStoreRegex);

            var match = facilityOnlineStoreRegex.Match(uriPath);

            if (match.Success)
            {
                // Captures keeps every repetition of the facilityId group in the order it appears.
                // Because this Select is lazy, it is evaluated once by All and again by ToList.
                var facilityIdCapturesIds = match.Groups[RegexGroupLabelFacilityId].Captures.OfType<Capture>().Select(x =>
                {
                    _ = int.TryParse(x.Value, out int facilityId);
                    return facilityId;
                });
                // A zero here covers both a literal "0" and a capture that failed int.TryParse,
                // since a failed parse also produces 0.
                if (facilityIdCapturesIds.All(x => x != 0))
                {
                    specificFacilitiesOnlineStoreQuery = new SpecificFacilitiesOnlineStoreQuery(uriString, facilityIdCapturesIds.ToList());
                }
            }

            return specificFacilitiesOnlineStoreQuery != null;
        }

        /// <summary>
        /// The query is dated DateTime.Now at the moment the link is parsed. Otherwise the facility
        /// resolves the same way as in the details parser.
        /// </summary>
        public static bool TryParseOpenSpecificFacilityTeetimesPath(string uriString, string uriPath, out SpecificFacilityTeetimesQuery specificFacilityTeetimesQuery)
        {
            specificFacilityTeetimesQuery = null;

            Regex facilityTeetimesRegex = new Regex(DeepLinkRouteSpecificFacilityTeetimesRegex);
            var match = facilityTeetimesRegex.Match(uriPath);
            if (match.Success)
            {
                if (int.TryParse(match.Groups[RegexGroupLabelFacilityId].Value, out int facilityId))
                {
                    specificFacilityTeetimesQuery = new SpecificFacilityTeetimesQuery(uriString, facilityId, DateTime.Now);
                }
                else if (match.Groups[RegexGroupLabelFacilityId].Value == DefaultFacilityPath)
                {
                    specificFacilityTeetimesQuery = new SpecificFacilityTeetimesQuery(uriString, (int)CyleraConfigConstant.MainFacilityId.GetValueOrDefault(), DateTime.Now);
                }
            }
            return specificFacilityTeetimesQuery != null;
        }

        /// <summary>
        /// "/home/tab/7" is accepted as index 7. The pattern only checks for digits, so whether
        /// that tab exists is up to whoever handles the query.
        /// </summary>
        public static bool TryParseOpenSpecificHomeTab(string uriString, string uriPath, out SpecificHomeTabQuery specificHomeTabQuery)
        {
            specificHomeTabQuery = null;

            Regex homeTabRegex = new Regex(DeepLinkRouteSpecificHomeTabRegex);
            var match = homeTabRegex.Match(uriPath);
            if (match.Success && int.TryParse(match.Groups[RegexGroupLabelHomeTabIndex].Value, out int homeTabIndex))
            {
                specificHomeTabQuery = new SpecificHomeTabQuery(uriString, homeTabIndex);
            }
            return specificHomeTabQuery != null;
        }

        /// <summary>
        /// Resolves the facility the same way as the details link: a numeric id as written,
        /// "default" as the main facility, and an overflowing id gives false.
        /// </summary>
        public static bool TryParseOpenWriteFacilityReviewPath(string uriString, string uriPath, out ShowReviewFacilityQuery showReviewFacilityQuery)
        {
            showReviewFacilityQuery = null;

            Regex facilityReviewRegex = new Regex(DeepLinkRouteFacilityReviewRegex);
            var match = facilityReviewRegex.Match(uriPath);

            if (match.Success)
            {
                if (int.TryParse(match.Groups[RegexGroupLabelFacilityId].Value, out int facilityId))
                {
                    showReviewFacilityQuery = new ShowReviewFacilityQuery(uriString, facilityId);
                }
                else if (match.Groups[RegexGroupLabelFacilityId].Value == DefaultFacilityPath)
                {
                    showReviewFacilityQuery = new ShowReviewFacilityQuery(uriString, (int)CyleraConfigConstant.MainFacilityId.GetValueOrDefault());
                }
            }

            return showReviewFacilityQuery != null;
        }

        /// <summary>
        /// Same facility resolution as the review link, but the query is produced through
        /// StartScoringQuery's builder.
        /// </summary>
        public static bool TryParseStartScoringPath(string uriString, string uriPath, out StartScoringQuery startScoringQuery)
        {
            startScoringQuery = null;

            Regex facilityReviewRegex = new Regex(DeepLinkStartScoringRegex);
            var match = facilityReviewRegex.Match(uriPath);

            if (match.Success)
            {
                if (int.TryParse(match.Groups[RegexGroupLabelFacilityId].Value, out int facilityId))
                {
                    startScoringQuery = new StartScoringQuery.Builder(uriString).SetFacilityId(facilityId).Build();
                }
                else if (match.Groups[RegexGroupLabelFacilityId].Value == DefaultFacilityPath)
                {
                    startScoringQuery = new StartScoringQuery.Builder(uriString).SetFacilityId((int)CyleraConfigConstant.MainFacilityId.GetValueOrDefault()).Build();
                }
            }

            return startScoringQuery != null;
        }

        /// <summary>
        /// Tries four patterns in a fixed order: bare course path, named search path, weekday
        /// fragment, then days-out fragment. Each later success overwrites facilityQuery, so for a
        /// link that matches several, the last matching pattern decides the result.
        /// </summary>
        public static bool TryParseFacilityPath(string uriString, string uriPath, out FacilityQuery facilityQuery)
        {
            facilityQuery = null;

            Regex facilityRegex = new Regex(DeepLinkRouteFacilityRegex);
            var match = facilityRegex.Match(uriPath);

            if (match.Success && int.TryParse(match.Groups[RegexGroupLabelFacilityId].Value, out int facilityId))
            {
                facilityQuery = new FacilityQuery.Builder(uriString)
                    .SetFacilityId(facilityId)
                    .Build();
            }

            // This branch also parses the link's query string. It pushes those filters and a
            // facility location into the shared filters provider before the weekday and days-out
            // checks run.
            Regex teeTimesSearchRegex = new Regex(DeepLinkRouteFacilitySearchRegex);
            var searchMatch = teeTimesSearchRegex.Match(uriPath);

            if (searchMatch.Success && int.TryParse(searchMatch.Groups[RegexGroupLabelFacilityId].Value, out int teeTimeFacilityId))
            {
                // "pebble-creek" becomes "pebble creek" before title casing, and that name is used
                // both in the query and as the location's display name.
                var searchTimesFacilityName = NormalizeFacilityName(searchMatch.Groups[RegexGroupLabelFacilityName].Value);

                facilityQuery = new FacilityQuery.Builder(uriString)
                    .SetFacilityId(teeTimeFacilityId)
                    .SetFacilityName(searchTimesFacilityName)
                    .Build();

                // SetSearchFilters runs first and resets the filters, so the facility location set
                // just below replaces whatever location SetSearchFilters chose.
                var searchQuery = new SearchQueryParser().Parse(uriString);
                if (searchQuery != null)
                {
                    SetSearchFilters(searchQuery);
                }

                SetSearchLocationFilter(teeTimeFacilityId, searchTimesFacilityName);
            }

            // Matched against uriString because the weekday sits in the "#" fragment. For
            // "/tee-times/facility/9/search/#weekday=5" this gives facility 9 and
            // DayOfWeek.Friday.
            Regex facilityTeeTimesWeekdayRegex = new Regex(DeepLinkRouteFacilitySearchWeekdayRegex);
            var facilityTeeTimesWeekdayRegexMatch = facilityTeeTimesWeekdayRegex.Match(uriString);

            if (facilityTeeTimesWeekdayRegexMatch.Success && int.TryParse(facilityTeeTimesWeekdayRegexMatch.Groups[RegexGroupLabelFacilityWeekday].Value, out int facilityTeetimesWeekday))
            {
                if (int.TryParse(facilityTeeTimesWeekdayRegexMatch.Groups[RegexGroupLabelFacilityId].Value, out int gatsWeekdayFacilityId))
                {
                    facilityQuery = new FacilityQuery.Builder(uriString)
                       .SetFacilityId(gatsWeekdayFacilityId)
                       .SetWeekday((DayOfWeek)facilityTeetimesWeekday)
                       .Build();
                }
                else if (facilityTeeTimesWeekdayRegexMatch.Groups[RegexGroupLabelFacilityId].Value == DefaultFacilityPath)
                {
                    facilityQuery = new FacilityQuery.Builder(uriString)
                      .SetFacilityId((int)CyleraConfigConstant.MainFacilityId.GetValueOrDefault())
                      .SetWeekday((DayOfWeek)facilityTeetimesWeekday)
                      .Build();
                }

            }

            // The date is DateTime.Now plus the offset, time of day included. So "#daysout=2" at
            // 18:30 gives a date two days later, also at 18:30.
            Regex facilityTeeTimesDaysOutRegex = new Regex(DeepLinkRouteFacilitySearchDaysOutRegex);
            var facilityTeeTimesDaysOutMatch = facilityTeeTimesDaysOutRegex.Match(uriString);

            if (facilityTeeTimesDaysOutMatch.Success && int.TryParse(facilityTeeTimesDaysOutMatch.Groups[RegexGroupLabelFacilityDaysOut].Value, out int daysOut))
            {
                if (int.TryParse(facilityTeeTimesDaysOutMatch.Groups[RegexGroupLabelFacilityId].Value, out int gatsDaysOutFacilityId))
                {
                    facilityQuery = new FacilityQuery.Builder(uriString)
                       .SetFacilityId(gatsDaysOutFacilityId)
                       .SetDate(DateTime.Now.AddDays(daysOut))
                       .Build();
                }
                else if (facilityTeeTimesDaysOutMatch.Groups[RegexGroupLabelFacilityId].Value == DefaultFacilityPath)
                {
                    facilityQuery = new FacilityQuery.Builder(uriString)
                       .SetFacilityId((int)CyleraConfigConstant.MainFacilityId.GetValueOrDefault())
                       .SetDate(DateTime.Now.AddDays(daysOut))
                       .Build();
                }

            }


            // Returns true if any of the four patterns produced a query. A link can match the
            // named search pattern, and so change the filters, even when a later pattern decides
            // the returned query.
            return facilityQuery != null;
        }

        /// <summary>
        /// Takes no separate path and matches the full link, so the menu path is found wherever it
        /// appears in the string. The third constructor argument is passed as null.
        /// </summary>
        public static bool TryParseFacilitySmartPlayPath(string uriString, out SmartPlayFacilityQuery smartPlayFacilityQuery)
        {
            smartPlayFacilityQuery = null;

            Regex facilitySmartPlayRegex = new Regex(DeepLinkSmartPlayMenuRegex);
            var match = facilitySmartPlayRegex.Match(uriString);

            if (match.Success)
            {
                if (int.TryParse(match.Groups[RegexGroupLabelFacilityId].Value, out int facilityId))
                {
                    smartPlayFacilityQuery = new SmartPlayFacilityQuery(uriString, facilityId, null, DateTime.Now);
                }
                else if (match.Groups[RegexGroupLabelFacilityId].Value == DefaultFacilityPath)
                {
                    smartPlayFacilityQuery = new SmartPlayFacilityQuery(uriString, (int)CyleraConfigConstant.MainFacilityId.GetValueOrDefault(), null, DateTime.Now);
                }
            }

            return smartPlayFacilityQuery != null;
        }

        /// <summary>
        /// Returns an empty string for null or empty input. Otherwise hyphens become spaces before
        /// ToTitleCase, for example "pebble-creek" becomes "pebble creek".
        /// </summary>
        private static string NormalizeFacilityName(string facilityNamePath)
        {
            if (string.IsNullOrEmpty(facilityNamePath))
            {
                return string.Empty;
            }

            var texts = facilityNamePath.Split('-');

            var simplifiedName = string.Join(" ", texts);

            return FormattedTextHelper.ToTitleCase(simplifiedName);
        }

        /// <summary>
        /// Entirely delegated: the result depends only on whether FacilitySearchQueryParser returns
        /// a query.
        /// </summary>
        public static bool TryParseFacilitySearchPath(string uriString, out FacilitySearchQuery facilitySearchQuery)
        {
            facilitySearchQuery = new FacilitySearchQuery.FacilitySearchQueryParser().Parse(uriString);
            return facilitySearchQuery != null;
        }

        public static bool TryParseFriendListPath(string uriString, string uriPath, out FriendListQuery friendListQuery)
        {
            friendListQuery = null;

            Regex friendListRegex = new Regex(RouteFriendListProfileRegex);
            var match = friendListRegex.Match(uriPath);

            if (match.Success && int.TryParse(match.Groups[RegexGroupLabelProfileId].Value, out int profileId))
            {
                friendListQuery = new FriendListQuery.Builder(uriString)
                    .SetProfileId(profileId)
                    .Build();
            }

            return friendListQuery != null;
        }

        public static bool TryParseJoinLanreDorReferral(string uriString, out JoinLanreDorReferralQuery joinLanreDorQuery)
        {
            joinLanreDorQuery = new JoinLanreDorReferralQueryParse().Parse(uriString);
            return joinLanreDorQuery != null;
        }

        /// <summary>
        /// Unlike the other parsers, success requires a non-null ContentUrl. promoQuery can
        /// therefore be returned non-null together with false.
        /// </summary>
        public static bool TryParsePromoQuery(string uriString, out PromoQuery promoQuery)
        {
            promoQuery = new PromoQueryParser().Parse(uriString);

            if (promoQuery?.ContentUrl != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The reservation id is parsed as a long, so ids larger than int range are accepted here,
        /// while the other id patterns parse as int.
        /// </summary>
        public static bool TryParseReservationInvitePath(string uriString, string uriPath, out ReservationInviteQuery reservationInviteQuery)
        {
            reservationInviteQuery = null;

            Regex reservationInviteRegex = new Regex(DeepLinkRouteReservationInviteRegex);
            var match = reservationInviteRegex.Match(uriPath);

            if (match.Success && long.TryParse(match.Groups[RegexGroupLabelReservationId].Value, out long reservationId))
            {
                reservationInviteQuery = new ReservationInviteQuery.Builder(uriString)
                    .SetReservationId(reservationId)
                    .Build();
            }

            return reservationInviteQuery != null;
        }

        /// <summary>
        /// Delegated to ReservationQueryParser. No path pattern is checked here.
        /// </summary>
        public static bool TryParseReservation(string uriString, out ReservationQuery reservationQuery)
        {
            reservationQuery = new ReservationQueryParser().Parse(uriString);
            return reservationQuery != null;
        }

        /// <summary>
        /// Requires the exact "/account/reward-history/{id}/details" shape. An id that overflows
        /// int gives false.
        /// </summary>
        public static bool TryParseRewardEarnedPath(string uriString, string uriPath, out RewardEarnedQuery rewardEarnedQuery)
        {
            rewardEarnedQuery = null;

            Regex rewardEarnedRegex = new Regex(DeepLinkRouteRewardEarnedRegex);
            var match = rewardEarnedRegex.Match(uriPath);

            if (match.Success && int.TryParse(match.Groups[RegexGroupLabelRewardId].Value, out int rewardId))
            {
                rewardEarnedQuery = new RewardEarnedQuery.Builder(uriString)
                    .SetRewardId(rewardId)
                    .Build();
            }

            return rewardEarnedQuery != null;
        }

        /// <summary>
        /// Every custom route starts from the same defaults: a 25-mile radius, distance sorting and
        /// a date taken from the link. Each route then overrides only what it needs. A path that
        /// matches no branch leaves the query null, and the filters are left untouched.
        /// </summary>
        public static bool TryParseSearchCustomQuery(string uriString, string uriPath, out SearchQuery searchQuery)
        {
            searchQuery = null;

            // The second argument of SetSort is passed unchanged to the builder, and every branch
            // below uses the same value.
            var builder = new SearchQuery.Builder(uriString)
                .SetRadius(25)
                .SetSort("distance", @"\.");

            // Parse runs on the same parser instance that GetParsedDate is asked afterwards. Its
            // returned query is not kept.
            var queryParsers = new SearchQueryParser();
            queryParsers.Parse(uriString);

            // Falls back to DateTime.Today, at midnight, when the link carries no date the parser
            // can use.
            builder.SetDate(queryParsers.GetParsedDate(builder) ?? DateTime.Today);

            // Uses exact Equals, so a trailing slash or any other text after the route makes this
            // branch fail.
            if (uriPath.Equals(RouteSearchCustomCoursesNearMe))
            {
                searchQuery = builder.Build();
            }
            else if (uriPath.Contains(RouteSearchCustomBestNearMe))
            {
                // This is the only branch that uses Contains, so any path containing
                // "/tee-times/best-golf-courses-near-me", with extra text after it, selects rating
                // sorting.
                searchQuery = builder.SetSort("rating", @"\.").Build();
            }
            else if (!CyleRaSearchConstant.HidePrivateCourseFilter && uriPath.Equals(RouteSearchPrivateClubs))
            {
                // Only reachable when the private course filter is not hidden. The radius is then
                // widened from 25 to 75.
                searchQuery = builder.SetPrivateCoursesOnly(true).SetRadius(75).Build();
            }
            else if (uriPath.Equals(RouteSearchCustomHotDeals)
                    || uriPath.Equals(RouteSearchCustomHotDealsAlternate)
                    || uriPath.Equals(RouteSearchCustomDealTimes)
                    || uriPath.Equals(RouteSearchCustomDealTimesSearch)
                    || uriPath.Equals(RouteSearchCustomDealTimesAlternate))
            {
                // Five different paths, including the alternate forms without "/tee-times", all
                // produce the same hot-deals query sorted by weight.
                searchQuery = builder.SetSort("weight", @"\.").SetHotDealsOnly(true).Build();
            }
            else if (uriPath.Equals(RouteSearchCustomPlayNine))
            {
                // The builder values here and in the time-range branches below are passed through
                // unchanged to SearchQuery.
                searchQuery = builder.SetHoles(1).Build();
            }
            else if (uriPath.Equals(RouteSearchCustomPlayFast))
            {
                searchQuery = builder.SetTimeRange(0, 18).Build();
            }
            else if (uriPath.Equals(RouteSearchCustomPlaySingle))
            {
                searchQuery = builder.SetPlayers(1).Build();
            }
            else if (uriPath.Equals(RouteSearchCustomPlaytwilight))
            {
                searchQuery = builder.SetTimeRange(28, 48).Build();
            }

            // Only a built query is pushed into the filters provider, so unrecognized paths leave
            // the shared filters unchanged.
            if (searchQuery != null)
            {
                SetSearchFilters(searchQuery);
            }

            return searchQuery != null;
        }

        /// <summary>
        /// Lowercases and trims the path, then matches by substring. "/Destination/41-Orlando "
        /// therefore selects Orlando, FL at 28.5383, -81.3792 with a 30-mile radius. A null or
        /// blank path fails every check and returns false.
        /// </summary>
        public static bool TryParseSearchDestinationQuery(string uriString, string uriPath, out SearchQuery searchQuery)
        {
            searchQuery = null;

            uriPath = uriPath?.ToLower()?.Trim();

            // Both the route and the path are lowercased and trimmed. An empty route never
            // matches, which stops an empty constant from matching every path.
            bool IsRouteValid(string route)
            {
                route = route?.ToLower()?.Trim();
                return !string.IsNullOrWhiteSpace(route)
                    && !string.IsNullOrWhiteSpace(uriPath)
                    && uriPath?.Contains(route) == true;
            }

            // True if any one of the routes is contained in the path.
            bool IsRoutesValid(string[] routes) => routes != null && routes.Any(IsRouteValid);

            // Both the prefix check and the city check have to pass. A path that contains a city
            // name but neither prefix produces no query.
            if (IsRoutesValid(new[] { RouteSearchDestinationPrefix, RouteSearchCoursesNearPrefix }))
            {
                var builder = new SearchQuery.Builder(uriString)
                    .SetSort("distance", @"\.");

                // All branches share one builder, and only the first matching branch calls Build.
                // The city's label, coordinates and radius in miles are applied on top of distance
                // sorting.
                SearchQuery SetSearch(string location, double lat, double lon, int radius) =>
                    builder.SetQuery(location)
                        .SetLatLon(lat, lon)
                        .SetRadius(radius)
                        .Build();

                // The cities are checked in this order and the first one whose slug or short name
                // appears in the path wins. Adding a city whose short name is a substring of
                // another's means placing it carefully in this chain.
                if (IsRoutesValid(new[] { RouteSearchDestinationPhoenix, RouteSearchCoursesNearPhoenix }))
                {
                    searchQuery = SetSearch("Phoenix, AZ", 33.4484, -112.0740, 35);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationOrlando, RouteSearchCoursesNearOrlando }))
                {
                    searchQuery = SetSearch("Orlando, FL", 28.5383, -81.3792, 30);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationLasVegas, RouteSearchCoursesNearLasVegas }))
                {
                    searchQuery = SetSearch("Las Vegas, NV", 36.1699, -115.1398, 30);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationMiami, RouteSearchCoursesNearMiami }))
                {
                    searchQuery = SetSearch("Miami, FL", 25.7617, -80.1918, 30);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationToronto, RouteSearchCoursesNearToronto }))
                {
                    searchQuery = SetSearch("Toronto, Canada", 43.6532, -79.3832, 30);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationPalmSprings, RouteSearchCoursesNearPalmSprings }))
                {
                    searchQuery = SetSearch("Palm Springs, CA", 33.8303, -116.5453, 20);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationMyrtleBeach, RouteSearchCoursesNearMyrtleBeach }))
                {
                    searchQuery = SetSearch("Myrtle Beach, NC", 33.6891, -78.8867, 42);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationSanFrancisco, RouteSearchCoursesNearSanFrancisco }))
                {
                    searchQuery = SetSearch("San Francisco, CA", 37.7749, -122.4194, 60);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationAtlanta, RouteSearchCoursesNearAtlanta }))
                {
                    searchQuery = SetSearch("Atlanta, GA", 33.7490, -84.3880, 40);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationTampa, RouteSearchCoursesNearTampa }))
                {
                    searchQuery = SetSearch("Tampa, FL", 27.9506, -82.4572, 33);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationChicago, RouteSearchCoursesNearChicago }))
                {
                    searchQuery = SetSearch("Chicago, IL", 41.8781, -87.6298, 40);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationNewYork, RouteSearchCoursesNearNewYork }))
                {
                    searchQuery = SetSearch("New York, NY", 40.7128, -74.0060, 30);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationPhiladelphia, RouteSearchCoursesNearPhiladelphia }))
                {
                    searchQuery = SetSearch("Philidelphia, PA", 39.9526, -75.1652, 60);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationHawaii, RouteSearchCoursesNearHawaii }))
                {
                    searchQuery = SetSearch("Honolulu, HI", 21.3069, -157.8583, 100);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationDenver, RouteSearchCoursesNearDenver }))
                {
                    searchQuery = SetSearch("Denver, CO", 39.7392, -104.9903, 30);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationSanDiego, RouteSearchCoursesNearSanDiego }))
                {
                    searchQuery = SetSearch("San Diego, CA", 32.7157, -117.1611, 30);
                }
                else if (IsRoutesValid(new[] { RouteSearchDestinationDallasFtWorth, RouteSearchCoursesNearDallasFtWorth }))
                {
                    searchQuery = SetSearch("Dallas, TX", 32.7767, -96.7970, 30);
                }
            }

            // As with the custom searches, only a matched city writes to the filters provider.
            if (searchQuery != null)
            {
                SetSearchFilters(searchQuery);
            }

            return searchQuery != null;
        }

        /// <summary>
        /// Matched against the whole lowercased query text. It accepts one or two digits followed
        /// by "day out" or "days out", for example "3 days out" means today plus 3.
        /// </summary>
        private static string QueryDaysOutRegex = @"^(?<days>\d{1,2}) days? out$";
        /// <summary>
        /// Only the exact phrase "&lt;weekday&gt; tee times", in lowercase, matches. The names must
        /// stay in step with the DayOfWeekMap keys.
        /// </summary>
        private static string QueryDayOfWeekTeeTimesRegex = @"^(?<weekday>sunday|monday|tuesday|wednesday|thursday|friday|saturday) tee times$";
        private const string RegexGroupLabelDays = "days";
        private const string DayOfWeekSun = "sunday";
        private const string DayOfWeekMon = "monday";
        private const string DayOfWeekTue = "tuesday";
        private const string DayOfWeekWed = "wednesday";
        private const string DayOfWeekThu = "thursday";
        private const string DayOfWeekFri = "friday";
        private const string DayOfWeekSat = "saturday";
        /// <summary>
        /// The keys are lowercase to match the regex alternatives, which only ever see lowercased
        /// text.
        /// </summary>
        private static IDictionary<string, DayOfWeek> DayOfWeekMap = new Dictionary<string, DayOfWeek>
        {
            {DayOfWeekSun, DayOfWeek.Sunday},
            {DayOfWeekMon, DayOfWeek.Monday},
            {DayOfWeekTue, DayOfWeek.Tuesday},
            {DayOfWeekWed, DayOfWeek.Wednesday},
            {DayOfWeekThu, DayOfWeek.Thursday},
            {DayOfWeekFri, DayOfWeek.Friday},
            {DayOfWeekSat, DayOfWeek.Saturday},
        };

        private const string RegexGroupLabelDayOfWeek = "weekday";

        /// <summary>
        /// Resolved through Locator on every access, so each use in SetSearchFilters looks the
        /// provider up again.
        /// </summary>
        private static Cylera.Mobile.TeetimesResult.Providers.ITeetimesFiltersProvider FiltersProvider => Locator.Get<Cylera.Mobile.TeetimesResult.Providers.ITeetimesFiltersProvider>();

        /// <summary>
        /// Parses the link and, on success, overwrites the shared search filters. So a true result
        /// also means the filters now reflect the link.
        /// </summary>
        public static bool TryParseSearchQuery(string uriString, out SearchQuery searchQuery)
        {
            searchQuery = new SearchQueryParser().Parse(uriString);

            if (searchQuery != null)
            {
                SetSearchFilters(searchQuery);
            }

            return searchQuery != null;
        }


        /// <summary>
        /// Resets the shared filters and rebuilds them from the query. The date is derived first,
        /// then location, then the remaining filter fields. A date phrase in the query text
        /// overrides the query's own date.
        /// </summary>
        private static void SetSearchFilters(SearchQuery query)
        {
            // Saved before ResetFilters and written back at the end, so whatever the reset and
            // later assignments do, MediaOn keeps the value it had before.
            var tempMediaOn = FiltersProvider.MediaOn;
            FiltersProvider.ResetFilters();
            var date = query.Date;
            // MobileQuery takes precedence over Query when it is non-empty. A null text becomes an
            // empty string, which neither date pattern matches.
            var queryText = !string.IsNullOrEmpty(query.MobileQuery) ? query.MobileQuery : query.Query;
            var lowerQueryText = queryText?.ToLower() ?? string.Empty;
            var queryDaysOutRegex = new Regex(QueryDaysOutRegex);
            var queryDaysOutMatch = queryDaysOutRegex.Match(lowerQueryText);

            // For "12 days out" the date becomes today plus 12 at midnight, replacing query.Date.
            if (queryDaysOutMatch.Success && int.TryParse(queryDaysOutMatch.Groups[RegexGroupLabelDays].Value, out int daysOut))
            {
                date = DateTime.Today.Date.AddDays(daysOut);
            }

            var dayOfWeekTeetimesRegex = new Regex(QueryDayOfWeekTeeTimesRegex);
            var dayOfWeekTeetimesMatch = dayOfWeekTeetimesRegex.Match(lowerQueryText);
            // Counts forward from tomorrow, so the result is always 1 to 7 days ahead. Example:
            // today Wednesday, tomorrow Thursday (4), "monday tee times" gives (1 - 4 + 7) % 7 =
            // 3, which is tomorrow plus 3, the coming Monday.
            if (dayOfWeekTeetimesMatch.Success && DayOfWeekMap.TryGetValue(dayOfWeekTeetimesMatch.Groups[RegexGroupLabelDayOfWeek].Value, out DayOfWeek dayOfWeek))
            {
                var tomorrow = DateTime.Today.Date.AddDays(1);
                // Adding 7 before the modulo keeps the result non-negative. When the named day is
                // today, the result is 6, which lands a full week out rather than today.
                var days = ((int)dayOfWeek - (int)tomorrow.DayOfWeek + 7) % 7;
                date = tomorrow.AddDays(days);
            }

            // Written before the location logic, and written even when no date phrase matched, in
            // which case it is simply query.Date.
            FiltersProvider.ActiveSearchDate = date;

            // With a location filter, a query without a facility id gets a coordinate-based
            // location. A query with a facility id gets a facility location, whose coordinates are
            // set to 0.
            if (query.HasLocationFilter())
            {
                FiltersProvider.ResetLocation();
                if (string.IsNullOrEmpty(query.FacilityId))
                {
                    SetSearchLocationFilter(query.Latitude, query.Longitude, query.Query);
                }
                else
                {
                    SetSearchLocationFilter(query.FacilityId, query.Query);
                }
            }
            else
            {
                // Without a location filter, the location becomes the user's current location
                // instead of keeping anything from before the reset.
                FiltersProvider.Location = new Cylera.Mobile.TeetimesResult.Models.UserCurrentLocation();
            }

            // These are copied straight from the query, with no validation here.
            FiltersProvider.HotDealsOnly = query.HotDealsOnly;
            FiltersProvider.PrivateCoursesOnly = query.PrivateCoursesOnly;
            FiltersProvider.DistanceInMiles = query.Radius;
            FiltersProvider.Players = query.PlayerCount;
            FiltersProvider.NumberOfHoles = query.GetHoles();
            FiltersProvider.Sorting = query.GetSortingType();

            FiltersProvider.SetPriceRange(query);
            FiltersProvider.SetTimeRange(query);


            FiltersProvider.MediaOn = tempMediaOn;
        }

        /// <summary>
        /// A null or empty name is shown as "Search Location".
        /// </summary>
        private static void SetSearchLocationFilter(double latitude, double longitude, string locationName)
        {
            locationName = !string.IsNullOrEmpty(locationName) ? locationName : "Search Location";
            FiltersProvider.Location = new Cylera.Mobile.TeetimesResult.Models.UserPreferedLocation
            {
                Lat = latitude,
                Lon = longitude,
                Name = locationName
            };
        }

        /// <summary>
        /// A null or non-numeric id becomes 0, because TryParse leaves facId at 0 and its result is
        /// ignored, so the location is built for course 0.
        /// </summary>
        private static void SetSearchLocationFilter(string facilityId, string facilityName)
        {
            int.TryParse(facilityId ?? string.Empty, out int facId);
            SetSearchLocationFilter(facId, facilityName);
        }

        /// <summary>
        /// The coordinates are left at 0 and the course is identified by CourseId alone. A null or
        /// empty name is shown as "Golf Course".
        /// </summary>
        private static void SetSearchLocationFilter(int facilityId, string facilityName)
        {
            facilityName = !string.IsNullOrEmpty(facilityName) ? facilityName : "Golf Course";
            FiltersProvider.Location = new Cylera.Mobile.TeetimesResult.Models.FacilityLocation
            {
                Lat = 0,
                Lon = 0,
                Name = facilityName,
                CourseId = facilityId
            };
        }

        /// <summary>
        /// Delegated to SmartPlayQueryParser, and so is the pay/check-in variant below.
        /// </summary>
        public static bool TryParseSmartPlay(string uriString, out SmartPlayQuery smartPlayQuery)
        {
            smartPlayQuery = new SmartPlayQueryParser().Parse(uriString);
            return smartPlayQuery != null;
        }

        public static bool TryParseSmartPlayPayCheckIn(string uriString, out SmartPlayPayCheckInQuery smartPlayQuery)
        {
            smartPlayQuery = new SmartPlayPayCheckInQueryParser().Parse(uriString);
            return smartPlayQuery != null;
        }

        /// <summary>
        /// The pattern is anchored at both ends, so "/golfer/5/friends" does not match here but is
        /// handled by TryParseFriendListPath.
        /// </summary>
        public static bool TryParseUserProfilePath(string uriString, string uriPath, out UserProfileQuery profileQuery)
        {
            profileQuery = null;

            Regex profileRegex = new Regex(RouteGolferProfileRegex);
            var match = profileRegex.Match(uriPath);

            if (match.Success && int.TryParse(match.Groups[RegexGroupLabelProfileId].Value, out int profileId))
            {
                profileQuery = new UserProfileQuery.Builder(uriString)
                    .SetProfileId(profileId)
                    .Build();
            }

            return profileQuery != null;
        }

        /// <summary>
        /// Delegated to VipLandingQueryParser; the result depends only on whether it returns a
        /// query.
        /// </summary>
        public static bool TryParseVipLandingQuery(string uriString, out VipLandingQuery vipLandingQuery)
        {
            vipLandingQuery = new VipLandingQueryParser().Parse(uriString);
            return vipLandingQuery != null;
        }

        /// <summary>
        /// The pattern only captures one run of digits. Splitting it into product type, product and
        /// price ids is left to VipProductQuery.TryParseProductIds, and a failed split gives false.
        /// </summary>
        public static bool TryParseVipProductCheckoutQuery(string uriString, string uriPath, out VipProductQuery productQuery)
        {
            productQuery = null;

            Regex promotionRegex = new Regex(DeepLinkRouteVipProductCheckoutRegex);
            var match = promotionRegex.Match(uriPath);

            if (match.Success)
            {
                var productIds = match.Groups[RegexGroupLabelVipProductIds].Value;

                // The tuple's three items are applied in order as type id, product id and price
                // id.
                if (VipProductQuery.TryParseProductIds(productIds, out var productIdTuple))
                {
                    productQuery = new VipProductQuery.Builder(uriString)
                        .SetProductTypeId(productIdTuple.Item1)
                        .SetProductId(productIdTuple.Item2)
                        .SetProductPriceId(productIdTuple.Item3)
                        .Build();
                }
            }


            return productQuery != null;
        }
        #endregion
    }
}
