/*
 * String tags for the two section kinds, matching the section class names.
 */
namespace CyleRa.Mobile.QuickLinks.Models
{
    public static class GridSectionType
    {
        public const string QuickLinkSection = "QuickLinkSection";
        public const string SponsorsSection = "SponsorsSection";
    }
}
