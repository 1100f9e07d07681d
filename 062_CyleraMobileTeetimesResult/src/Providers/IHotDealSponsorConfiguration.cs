/*
 * Read-only settings for a hot deal sponsor: an image URL and an on/off flag.
 */
namespace Cylera.Mobile.TeetimesResult.Providers
{
    public interface IHotDealSponsorConfiguration
    {
        string ImageUrl { get; }
        bool IsEnabled { get; }
    }
}
