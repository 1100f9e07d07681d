namespace Cylera.Mobile.TeetimesResult.Providers
{
    /// <summary>
    /// Defines behavior a sponsored filter
    /// </summary>
    public interface IFilterSponsorConfiguration
    {
        /// <summary>
        /// Image filter image url
        /// </summary>
        string ImageSponsorUrl { get; }

        /// <summary>
        /// Whether or not the filter is enabled in the configuration
        /// </summary>
        bool IsEnabled { get; }
    }
}
