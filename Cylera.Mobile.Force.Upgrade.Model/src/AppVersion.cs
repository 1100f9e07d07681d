using System;

namespace Cylera.Mobile.Force.Upgrade.Model
{
    /// <summary>
    /// Remote settings that decide whether an update prompt is shown and what it says.
    /// </summary>
    public class AppVersion
    {
        public string AppStoreUrl { get; set; }
        public string CurrentVersion { get; set; }
        public string MinRequiredVersion { get; set; }
        public string DirectAppStoreUrl { get; set; }
        public bool ForceUpgrade { get; set; }
        public string ForcedUpgradeMessage { get; set; }
        public string ForcedUpgradeAcceptButtonTitle { get; set; }
        public string ForcedUpgradeCancelButtonTitle { get; set; }
        public string ForcedUpgradeMessageTitle { get; set; }
        public string UpgradeMessageTitle { get; set; }
        public string UpgradeMessage { get; set; }
        /// <summary>
        /// Hours an optional update stays hidden after the user skips it.
        /// </summary>
        public int VersionUpgradeHoursDelay { get; set; }
    }
}
