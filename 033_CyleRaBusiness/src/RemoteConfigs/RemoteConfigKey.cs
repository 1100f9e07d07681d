namespace CyleRa.Business.RemoteConfigs
{
    /// <summary>
    /// The remote settings the app reads; each is looked up under its member name.
    /// </summary>
    public enum RemoteConfigKey
    {
        EnableAdPage,
        EnableAdInterval,
        AllowVariablesOverride,
        MinSupportedVersion,
        AdUnitId,
        DefaultButtonText,
        DefaultButtonPrimaryColor,
        DefaultButtonLabelColor,
        DefaultProgressBarColor,
        AdDurationInSeconds,
        AdIntervalInHours
    }
}
