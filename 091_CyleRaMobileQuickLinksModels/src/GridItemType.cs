/*
 * String tags for the two grid item kinds, matching the model class names.
 */
namespace CyleRa.Mobile.QuickLinks.Models
{
    public static class GridItemType
    {
        public const string QuickLinkItem = "QuickLinkItem";
        public const string SponsorItem = "SponsorItem";
        
    }
}
