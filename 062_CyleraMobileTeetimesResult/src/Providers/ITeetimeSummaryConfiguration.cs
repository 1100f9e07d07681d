namespace Cylera.Mobile.TeetimesResult.Providers
{
    /// <summary>
    /// Configuration for the ListItem within TeetimeSummaryList
    /// </summary>
    public interface ITeetimeSummaryConfiguration
    {
        /// <summary>
        /// Gets the sponsored image's badge url.
        /// </summary>
        /// <value>The sponsored image's badge url.</value>
        string BadgeImageUrl { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is item badge enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is item badge enabled; otherwise, <c>false</c>.</value>
        bool IsItemBadgeEnabled { get; }
    }
}
