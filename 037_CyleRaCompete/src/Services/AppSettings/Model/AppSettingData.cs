/*
 * Carries the app's remote settings: version and upgrade rules, upgrade dialog text, store and
 * policy links, competition timing and size limits, and sponsor entries. Values are kept as the
 * server sends them; nothing here parses, compares or validates them.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.AppSettings.Model
{
    [DataContract]
    public class AppSettingData
    {
        /// <summary>
        /// Versions are strings; any ordering between CurrentVersion and MinRequiredVersion is
        /// worked out by whatever reads them.
        /// </summary>
        [DataMember(Name = "CurrentVersion")]
        public string CurrentVersion { get; set; }

        [DataMember(Name = "MinRequiredVersion")]
        public string MinRequiredVersion { get; set; }

        /// <summary>
        /// Integer settings stay 0 and boolean ones false when the server omits them, since the
        /// properties keep their type defaults.
        /// </summary>
        [DataMember(Name = "VersionUpgradeHoursDelay")]
        public int VersionUpgradeHoursDelay { get; set; }

        [DataMember(Name = "ForceUpgrade")]
        public bool ForceUpgrade { get; set; }

        [DataMember(Name = "IgnoreUpgrade")]
        public bool IgnoreUpgrade { get; set; }

        /// <summary>
        /// A string, not a DateTime; its format is whatever the server sends.
        /// </summary>
        [DataMember(Name = "StartForceUpgradeUTF")]
        public string StartForceUpgradeUTF { get; set; }

        [DataMember(Name = "PrivacyPolicyUrl")]
        public string PrivacyPolicyUrl { get; set; }

        [DataMember(Name = "TermsOfUseUrl")]
        public string TermsOfUseUrl { get; set; }

        [DataMember(Name = "UpgradeMessageTitle")]
        public string UpgradeMessageTitle { get; set; }

        [DataMember(Name = "UpgradeMessageSubTitle")]
        public string UpgradeMessageSubTitle { get; set; }

        [DataMember(Name = "UpgradeMessage")]
        public string UpgradeMessage { get; set; }

        [DataMember(Name = "ForcedUpgradeMessageTitle")]
        public string ForcedUpgradeMessageTitle { get; set; }

        [DataMember(Name = "ForcedUpgradeMessageSubTitle")]
        public string ForcedUpgradeMessageSubTitle { get; set; }

        [DataMember(Name = "ForcedUpgradeMessage")]
        public string ForcedUpgradeMessage { get; set; }

        [DataMember(Name = "ForcedUpgradeAcceptButtonTitle")]
        public string ForcedUpgradeAcceptButtonTitle { get; set; }

        [DataMember(Name = "ForcedUpgradeCancelButtonTitle")]
        public string ForcedUpgradeCancelButtonTitle { get; set; }

        [DataMember(Name = "AppStoreUrl")]
        public string AppStoreUrl { get; set; }

        [DataMember(Name = "DirectAppStoreUrl")]
        public string DirectAppStoreUrl { get; set; }

        /// <summary>
        /// Member and wire key share the spelling DefaulCourseImage, so the server key must match
        /// it exactly.
        /// </summary>
        [DataMember(Name = "DefaulCourseImage")]
        public string DefaulCourseImage { get; set; }

        /// <summary>
        /// The Hours settings are whole hours as integers; no unit conversion happens here.
        /// </summary>
        [DataMember(Name = "EntryCutHours")]
        public int EntryCutHours { get; set; }

        [DataMember(Name = "CreateScorecardHours")]
        public int CreateScorecardHours { get; set; }

        [DataMember(Name = "SubmitFollowHours")]
        public int SubmitFollowHours { get; set; }

        [DataMember(Name = "CompetitionDefaultLongHours")]
        public int CompetitionDefaultLongHours { get; set; }

        [DataMember(Name = "CompetitionMinLongHours")]
        public int CompetitionMinLongHours { get; set; }

        /// <summary>
        /// Whole miles only; a fractional distance cannot be held.
        /// </summary>
        [DataMember(Name = "NearbyDistanceInMiles")]
        public int NearbyDistanceInMiles { get; set; }

        /// <summary>
        /// Min and max golfer counts are independent values; nothing here checks that min does not
        /// exceed max.
        /// </summary>
        [DataMember(Name = "MinCompetitionGolferCount")]
        public int MinCompetitionGolferCount { get; set; }

        [DataMember(Name = "MaxCompetitionGolferCount")]
        public int MaxCompetitionGolferCount { get; set; }

        [DataMember(Name = "EmailTemplateId")]
        public string EmailTemplateId { get; set; }

        /// <summary>
        /// Stays null if the key is absent, so readers must check before iterating; the same holds
        /// for Sponsors below.
        /// </summary>
        [DataMember(Name = "FeedbackRecipients")]
        public string[] FeedbackRecipients { get; set; }

        //customized field for compete 
        [DataMember(Name = "adds")]
        public Adds[] Sponsors { get; set; }
    }
}
