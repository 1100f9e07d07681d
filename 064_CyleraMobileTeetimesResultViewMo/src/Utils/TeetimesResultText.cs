/*
 * Message texts for the empty hot-deal, promotion and valid-dates views. Some of these texts
 * localize the hot-deal word each time they are read.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
	public static class TeetimesResultText
    {
		public static string NextDayResultNotFoundMessage => $"This course has no available {TeetimesResultResources.ToLocal("Hot Deal")} for the next 3 days.";
        public static string NextDayResultNotFoundTitle => $"No available {TeetimesResultResources.ToLocal("Hot Deal")}";
        public static string NextDayResultNotFoundBtn => "Close";
        /// <summary>
        /// The doubled braces leave a format string with placeholders 0 and 1 for a later
        /// string.Format, filling in the offer count and the plural suffix.
        /// </summary>
        public static string PromoAvailable => $"{{0}} Offer{{1}} Available";

        public static string ValidDatesHeader => $"Vaild Dates";
        public static string ValidDatesDefault => $"Any Date";
        public static string ValidTimesHeader => $"Valid Times";
        public static string ValidTimesDefault => $"Anytime";
        /// <summary>
        /// Uses the shared module's brand localizer rather than TeetimesResultResources.
        /// </summary>
        public static string ApplicableForMessage => $"Applicable for {Cylera.Mobile.Services.Common.Resources.ModuleResources.ToLocalBrand("Hot Deals")} & Pay Now & Save tee times";
        public static string IsNotStackableMessage => $"This promotion cannot be combined with any other offer";

        public static string BlackoutDatesHtmlBold => @"<b>Blackout Dates: </b>";
    }
}
