namespace CyleRa.Business.RemoteConfigs
{
    /// <summary>
    /// The app-launch ad settings, each a remote value with its default.
    /// </summary>
    public class RemoteConfigData
    {
        public RemoteConfigField<bool> EnableAdPage { get; set; }
        public RemoteConfigField<bool> EnableAdInterval { get; set; }
        public RemoteConfigField<bool> AllowVariablesOverride { get; set; }
        public RemoteConfigField<string> MinSupportedVersion { get; set; }
        public RemoteConfigField<string> AdUnitId { get; set; }
        public RemoteConfigField<string> DefaultButtonText { get; set; }
        public RemoteConfigField<string> DefaultButtonPrimaryColor { get; set; }
        public RemoteConfigField<string> DefaultButtonLabelColor { get; set; }
        public RemoteConfigField<string> DefaultProgressBarColor { get; set; }
        public RemoteConfigField<double> AdDurationInSeconds { get; set; }
        public RemoteConfigField<long> AdIntervalInHours { get; set; }

        /// <summary>
        /// The ad screen reads these settings as the app-launch ad's.
        /// </summary>
        public RemoteConfigData AppLaunchAd => this;

        public virtual void Refresh()
        {
            EnableAdPage?.Refresh();
            EnableAdInterval?.Refresh();
            AllowVariablesOverride?.Refresh();
            MinSupportedVersion?.Refresh();
            AdUnitId?.Refresh();
            DefaultButtonText?.Refresh();
            DefaultButtonPrimaryColor?.Refresh();
            DefaultButtonLabelColor?.Refresh();
            DefaultProgressBarColor?.Refresh();
            AdDurationInSeconds?.Refresh();
            AdIntervalInHours?.Refresh();
        }
    }
}
