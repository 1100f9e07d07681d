/*
 * SmartPlay ordering settings. Most defaults are kept twice: once as a public constant (one as a
 * static list) and once as the initializer of the serialized member. This lets code read the
 * fallback value without an instance. The class also holds API error message handling,
 * session-expiry dialog texts, order search offsets, tracking codes, enabled settings and
 * extra-product options.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cylera.Smart.Play.Model.DataContracts;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class SmartPlayConfig
    {
        /// <summary>
        /// Both groups are named message; in .NET they merge into one group whose Value is the last
        /// capture. For example, in "Failed Response Code: 400 {"Message":"[E1]-Card declined"}",
        /// the result is "Card declined". The (?i) flag makes the rest of the pattern
        /// case-insensitive, so "ResponSe Code:" matches any casing.
        /// </summary>
        public const string ApiErrorMessageCleanupRegexConst = "(?<message>.+)(?i)(ResponSe Code:).+{\\\"(?i)(Message)\\\":\\\"\\[.+\\]-(?<message>.+)\\\"}";

        /// <summary>
        /// The \n breaks the message over two lines.
        /// </summary>
        public const string GeneralApiErrorMessageConst = "An unexpected error has occurred.\nPlease try again.";

        public const string SessionExpiredMessageTextConst = "Your session has expired.";

        public const string SessionExpiredMessageTitleConst = "Order Failed";

        public const string SessionExpiredMessageActionTextConst = "Ok";

        /// <summary>
        /// Version strings in major.minor.patch form, the same for both platforms by default.
        /// </summary>
        public const string MinAppSupportedVersioniOSConst = "4.0.0";

        public const string MinAppSupportedVersionDroidConst = "4.0.0";

        public const int MenuCacheTimeMinutesConst = 15;

        public const int NearbyFacilityAccuracyInMilesConst = 3;

        public const int SmartPlaySessionDurationInMinutesConst = 20;

        /// <summary>
        /// This is a static mutable list, not a constant, so changes to it are seen by everything
        /// that holds a reference to it.
        /// </summary>
        public static List<string> BookingEngineChannelIdListConst = new List<string> { "20972" };

        public const bool IsSmartPlayEnabledConst = false;

        public const bool IsApiErrorMessageEnabledConst = true;

        public const bool IsApiErrorMessageCleanupEnabledConst = true;

        public const int OrdersSearchStartTimeOffsetConst = 8;

        public const int OrdersSearchEndTimeOffsetConst = 8;

        public const GreenFeeOrderState GFOrderStateConst = GreenFeeOrderState.InProcess;

        /// <summary>
        /// There is no initializer, so the set is null, not empty, on a new instance.
        /// </summary>
        [DataMember]
        public ISet<string> VendorBlackList { get; set; }

        [DataMember]
        public bool IsSmartPlayEnabled { get; set; } = IsSmartPlayEnabledConst;

        [DataMember]
        public string MinAppSupportedVersioniOS { get; set; } = MinAppSupportedVersioniOSConst;

        [DataMember]
        public string MinAppSupportedVersionDroid { get; set; } = MinAppSupportedVersionDroidConst;

        [DataMember]
        public int MenuCacheTimeMinutes { get; set; } = MenuCacheTimeMinutesConst;

        [DataMember]
        public int NearbyFacilityAccuracyInMiles { get; set; } = NearbyFacilityAccuracyInMilesConst;

        [DataMember]
        public int SmartPlaySessionDurationInMinutes { get; set; } = SmartPlaySessionDurationInMinutesConst;

        [DataMember]
        public string SessionExpiredMessageTitle { get; set; } = SessionExpiredMessageTitleConst;

        [DataMember]
        public string SessionExpiredMessageText { get; set; } = SessionExpiredMessageTextConst;

        [DataMember]
        public string SessionExpiredMessageActionText { get; set; } = SessionExpiredMessageActionTextConst;

        /// <summary>
        /// Nullable, unlike the cleanup switch, so null is a third state separate from true and
        /// false.
        /// </summary>
        [DataMember]
        public bool? IsApiErrorMessageEnabled { get; set; } = IsApiErrorMessageEnabledConst;

        [DataMember]
        public string GeneralApiErrorMessage { get; set; } = GeneralApiErrorMessageConst;

        [DataMember]
        public bool IsApiErrorMessageCleanupEnabled { get; set; } = IsApiErrorMessageCleanupEnabledConst;

        /// <summary>
        /// Defaults to the pattern above, and the cleanup switch turns its use on or off.
        /// </summary>
        [DataMember]
        public string ApiErrorMessageCleanupRegex { get; set; } = ApiErrorMessageCleanupRegexConst;

        /// <summary>
        /// The initializer assigns the static list itself, not a copy. Adding to this list on an
        /// instance that still holds the default therefore also changes
        /// BookingEngineChannelIdListConst and every other such instance.
        /// </summary>
        [DataMember]
        public IList<string> BookingEngineChannelIdList { get; set; } = BookingEngineChannelIdListConst;

        /// <summary>
        /// Both offsets default to 8.
        /// </summary>
        [DataMember]
        public int OrdersSearchStartTimeOffset { get; set; } = OrdersSearchStartTimeOffsetConst;

        [DataMember]
        public int OrdersSearchEndTimeOffset { get; set; } = OrdersSearchEndTimeOffsetConst;

        /// <summary>
        /// The setter is private, so outside code can read the order state but not assign it; it
        /// starts as InProcess.
        /// </summary>
        [DataMember]
        public GreenFeeOrderState GFOrderState { get; private set; } = GFOrderStateConst;

        /// <summary>
        /// The codes the orders are tagged with, by what was bought; none unless configured.
        /// </summary>
        [DataMember]
        public string FoodBeverageTrackingCode { get; set; }

        [DataMember]
        public string PayCheckInTrackingCode { get; set; }

        [DataMember]
        public string FeaturedProductTrackingCode { get; set; }

        [DataMember]
        public string PayCheckInAndFeaturedTrackingCode { get; set; }

        /// <summary>
        /// The SmartPlay settings switched on for this app; any other setting is off.
        /// </summary>
        [DataMember]
        public List<SmartPlaySetting> EnabledSettings { get; set; } = new List<SmartPlaySetting>();

        [DataMember]
        public string FoodAndBeverageSponsorImageUrl { get; set; }

        /// <summary>
        /// Extra products at pay and check-in: the product lines asked for, the category names in
        /// showing order, how many are offered and the image address of a category ({0}).
        /// </summary>
        [DataMember]
        public bool IsExtraProductsEnabled { get; set; }

        /// <summary>
        /// The extra-product collections start empty rather than null, so they can be enumerated
        /// without a null check.
        /// </summary>
        [DataMember]
        public List<int> ProductLineIds { get; set; } = new List<int>();

        [DataMember]
        public Dictionary<string, string> CategoryNames { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Ten by default.
        /// </summary>
        [DataMember]
        public int MaxProducts { get; set; } = 10;

        [DataMember]
        public string ProductUrlTemplate { get; set; }

    }
}
