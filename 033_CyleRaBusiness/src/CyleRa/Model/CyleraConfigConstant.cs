/*
 * Loads application settings from CyleRaAppConfig into static properties the first time the class
 * is touched. The static constructor seeds a list with the shared base config URL. Init then reads
 * the API endpoint, application id, secret, legal texts and facility list, and appends the per-app
 * config URL, and the finished list is published as OverrideConfigUrls. Tee-time URLs are derived
 * from the features configuration only when no booking engine id is set, which pulls
 * CyleraFeaturesConstant's initialization into this one. GetAppIsEnabledAsync and GetMenuIconUrl
 * are called later and depend on the values Init has stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using CyleRa.CoursePlay.Service;
using CyleRa.Business;
using CyleRa.Business.Features;
namespace CyleRa.Model
{
    /// <summary>
    /// Holds app-wide settings read once, in the static constructor, from CyleRaAppConfig. A
    /// missing or invalid required value makes first use of this class throw
    /// TypeInitializationException.
    /// </summary>
    public static class CyleraConfigConstant
    {
        public static long? MainFacilityId { get; private set; }
        public static IEnumerable<int> FacilityIds { get; private set; }
        public static bool SponsorsConfigEnabled { get; private set; }
        public static string Version => "4.0.0";
        /// <summary>
        /// Field initializers run in declaration order before the static constructor, so FldName
        /// and Name already hold "gn" when QuickLinksUrl's initializer below reads them.
        /// </summary>
        public static string FldName { get; private set; } = "gn";
        public static string Name { get; private set; } = "gn";
        public static string QuickLinksMemberShipItemId { get; private set; }
        public static string BaseUrl => "http://apps.teetimes.example/gn3/app_configs";

        /// <summary>
        /// Recomputed on every read, so it follows any later change to FldName.
        /// </summary>
        public static string ConfigUrl => $"{BaseUrl}/{FldName}";

        public static string ConfigBaseUrl => $"{BaseUrl}/base";

        public static string ApplicationImagesUrl { get; private set; }

        /// <summary>
        /// This initial value does not last: Init replaces it with a URL under BaseApiUrl built
        /// from ApplicationId.
        /// </summary>
        public static string QuickLinksUrl { get; private set; } = $"{BaseUrl}/{FldName}/quicklinks/quicklinks.cylera.{Name}.json";
        public static IReadOnlyList<string> OverrideConfigUrls { get; private set; }

        /// <summary>
        /// The settings from here down have public setters, so code outside this class can
        /// overwrite what Init loaded.
        /// </summary>
        public static string BaseApiUrl { get; set; }
        public static int ApplicationId { get; set; }
        public static string ApiSecret { get; set; }
        public static bool AppIsEnabled { get; set; }
        public static string TermsOfUse { get; set; }
        public static string PrivacyPolicy { get; set; }
        public static int SmartPlayChannelId { get; set; } 

        public static string BookingEngineId { get; set; }
        public static string TeeTimesURL { get; set; }
        public static string TeeTimesReservationsURL { get; set; }

        static CyleraConfigConstant()
        {
            QuickLinksMemberShipItemId = null;
            SponsorsConfigEnabled = false;
            // The base config URL goes in first and Init appends the per-app URL after it, so
            // OverrideConfigUrls lists the shared file before the app-specific one.
            var list = new List<string> { $"{ConfigBaseUrl}/config.cylera.base.json" };
            Init(list);
            // Assigned only after Init returns, so it is the same list object Init appended to and
            // holds both URLs.
            OverrideConfigUrls = list;
        }

        public static string ConfigFileSectionFacilities => "facilities";
        public static string ConfigFilePropertyFacilityId => "facilityId";
        public static string ConfigFilePropertySPMenuScheduleSection => "spMenuFacilitiesSchedule";
        public static string ConfigFilePropertySPMenuDaysSection => "spMenuFacilitiesScheduleDays";
        public static string ConfigFilePropertySPMenuDayOfWeek => "dayOfWeek";
        public static string ConfigFilePropertySPMenuDayFrom => "from";
        public static string ConfigFilePropertySPMenuDayTo => "to";
        public static string ConfigFilePropertySPMenuFrom => "spMenuFrom";
        public static string ConfigFilePropertySPMenuTo => "spMenuTo";
        

        public static void Init(List<string> list)
        {
            // A missing or non-numeric value leaves MainFacilityId null rather than failing;
            // SetConfiguredFacilities later turns null into facility 0.
            if (int.TryParse(CyleRaAppConfig.GetValue("mainFacilityId"), out int mainFacilityId))
            {
                MainFacilityId = mainFacilityId;
            }
            BaseApiUrl = CyleRaAppConfig.GetValue("baseApiUrl");
            // Unlike mainFacilityId, this is parsed strictly and int.Parse throws on anything that
            // is not a whole number; the URLs built below embed it, e.g. id 12 gives
            // {BaseApiUrl}/applications/12/images.
            ApplicationId = int.Parse(CyleRaAppConfig.GetValue("applicationId"));
            ApiSecret = CyleRaAppConfig.GetValue("apiSecretKey");
            ApplicationImagesUrl = $"{BaseApiUrl}/applications/{ApplicationId}/images";
            QuickLinksUrl = $"{BaseApiUrl}/applications/{ApplicationId}/quicklinks";

            list.Add($"{ConfigUrl}/config.cylera.gn.json");

            TermsOfUse = CyleRaAppConfig.GetValue("termsOfUse");
            PrivacyPolicy = CyleRaAppConfig.GetValue("privacyPolicy");
            SmartPlayChannelId = 5151;
            SmartPlayChannelId = 7886;


            // Must run after MainFacilityId is set, because it falls back to that id when no
            // facilities are configured.
            SetConfiguredFacilities();


            // Any non-blank booking engine id skips deriving tee-time URLs, leaving TeeTimesURL
            // and TeeTimesReservationsURL null.
            BookingEngineId = CyleRaAppConfig.GetValue("bookingEngineId", false);
            if (string.IsNullOrWhiteSpace(BookingEngineId))
            {
                SetTeetimesURLs();
            }

        }

        /// <summary>
        /// Builds FacilityIds from each child of the facilities section, parsing its facilityId
        /// with int.Parse, so one missing or non-numeric id throws. Children with facilityId 12 and
        /// 34 give [12, 34]; with no children the fallback gives [MainFacilityId], or [0] when
        /// MainFacilityId is null.
        /// </summary>
        private static void SetConfiguredFacilities()
        {
            var facilities = CyleRaAppConfig.GetSection(ConfigFileSectionFacilities);
            if (facilities != null)
            {
                List<int> configuredFacilities = new List<int>();

                foreach (var f in facilities.GetChildren()) 
                    configuredFacilities.Add(int.Parse(f[ConfigFilePropertyFacilityId]));

                FacilityIds = configuredFacilities;
            }

            // no facilities configured, default to the main course
            if (FacilityIds == null || !FacilityIds.Any())
                FacilityIds = new[] {(int)MainFacilityId.GetValueOrDefault()};
        }

        /// <summary>
        /// In offline mode the flag comes from the course-play cache. Otherwise the isEnabled
        /// setting is parsed and written to that cache for later offline reads. A missing or
        /// unparsable isEnabled leaves AppIsEnabled at its previous value (false if never set) and
        /// does not touch the cache.
        /// </summary>
        public static async Task<bool> GetAppIsEnabledAsync()
        {
            var cpc = Locator.Get<ICoursePlayCache>();

            if (CyleRaAppConfig.OfflineConfig)
            {
                AppIsEnabled = await cpc.GetAppEnabled().ConfigureAwait(false);
                return AppIsEnabled;
            }

            if (bool.TryParse(CyleRaAppConfig.GetValue("isEnabled"), out var val))
            {
                AppIsEnabled = val;
                await cpc.SetAppEnabled(val).ConfigureAwait(false);
            }
            return AppIsEnabled;
        }

        /// <summary>
        /// Requires Init to have set BaseApiUrl and ApplicationId; menu icon id 7 gives
        /// {BaseApiUrl}/applications/{ApplicationId}/menuItem/7/icon.
        /// </summary>
        public static string GetMenuIconUrl(string menuIconId)
        {
            return $"{BaseApiUrl}/applications/{ApplicationId}/menuItem/{menuIconId}/icon";
        }

        private static void SetTeetimesURLs()
        {

            // Reading AllFeatures runs CyleraFeaturesConstant's static constructor if it has not
            // run yet. When several bottom-nav entries match, the first one in AllFeatures order
            // wins.
            var teeTimes = CyleraFeaturesConstant.AllFeatures.FirstOrDefault(x => x.Zone == GnFeatureZone.BottomNavigationZone && x.Type == GnFeatureType.TeeTimes);
            // Only a URL item with a non-blank Url sets the URLs; any other match, or no match,
            // leaves both properties unset.
            if (teeTimes is GnFeatureUrlItem teeTimesUrlItem && !string.IsNullOrWhiteSpace(teeTimesUrlItem.Url))
            {
                TeeTimesURL = teeTimesUrlItem.Url ?? string.Empty;
                // Ensures a trailing slash so the relative path appends cleanly: a Url of abc
                // becomes abc/ and the reservations URL becomes abc/Profile/Reservations.
                if (!TeeTimesURL.EndsWith("/"))
                {
                    TeeTimesURL += "/";
                }
                TeeTimesReservationsURL = TeeTimesURL + "Profile/Reservations";
            }
        }
    }
}
