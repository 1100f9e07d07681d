/*
 * Holds the shared display texts of the results screens and a localizer that is set once. ToLocal
 * translates a word through it and returns null until it is set.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    public static class TeetimesResultResources
    {
        public const string HotDealText = "Hot Deal";
        public const string MoreHotDealText = "More Hot Deals";
        public const string MoreHotDealBreakText = "More\nHot Deals";        

        private static Func<string, string> localize;
        public static Func<string, string> LocalizeFunc
        {
            get => localize;
            // Only the first non-null value is kept; later assignments are ignored, and assigning
            // null first leaves it unset.
            set
            {
                localize = localize ?? value;
            }
        }

        public static string ToLocal(this string word) => LocalizeFunc?.Invoke(word);

        public static string OfferAvailableText { get; set; } = "Offer Available";
        public static  string PrivateAccessText { get; set; } = "Private Access";
        public static string TopPickText { get; set; } = "Top Pick";
        public static string FeaturedText { get; set; } = "Featured";
        public static string MobileCheckInText { get; set; } = "Mobile Check-In";
    }
}
