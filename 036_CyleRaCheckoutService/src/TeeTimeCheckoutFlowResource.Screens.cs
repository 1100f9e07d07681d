using CyleRa.Checkout.Service.Util;

namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// Texts the Android checkout screens read.
    /// </summary>
    public static partial class TeeTimeCheckoutFlowResource
    {
        // Loyalty points row
        public static string LoyaltyEarnedText = "Points earned";
        public static string LoyaltyDetailsEarnText = "Points you earn";
        public static string LoyaltyRemoveText = "Remove";
        public static string LoyaltyGPPoints = "Rewards Points";
        public static string LoyaltyGPBlueHexColor = "#0074C8";
        // The row shows only above this allowed discount; points are applied by the buyer unless
        // auto-apply is on.
        public static decimal LoyaltyDiscountAmountThreshold = decimal.Zero;
        public static bool LoyaltyAutoApplyEnabled = false;
        public static string LoyaltyApplyText = "Apply";
        public static string LoyaltyAppliedText = "{0} applied";
        public static string LoyaltySaveText = "Save {0}";
        public static string LoyaltyPointsText = "{0:0} points";

        // Charity row
        public static string CharityOtherText = "Other";
        public static string CharityDonateText = "Donate";
        public static string CharityRoundUpText = "Round Up";
        public static string CharityDonationText = "Charitable Donation";

        // Price details: whether the invoice opens expanded, and the saving the loyalty row shows
        public static bool IsCheckoutPriceDetailsExpanded = false;
        public static string LoayltySavingText = "You save {0}";

        // Tee time protection row
        public static string TeeTimeProtectionTitleText = "Tee Time Protection";
        public static string TeeTimeProtectionNonFefundableText = "No thanks, my booking stays non-refundable";
        public static string TeeTimeProtectionAddText = "Add Tee Time Protection";
        public static string TeeTimeProtectionDescriptionText = "Get a refund if you cannot make your tee time.";
        public static string TeeTimeProtectionPolicyText = "View policy";

        /// <summary>
        /// Shown under the invoice on the detail screen when set.
        /// </summary>
        public static string WaivedFeesDisclaimerText = string.Empty;

        /// <summary>
        /// The booking button's total, e.g. "Book - $45.00"; the total is taken as 0 when unknown.
        /// </summary>
        public static string GetBookingButtonGrandTotal(string currencyCode, decimal? total)
        {
            return $"Book - {FormatMoneyUtil.Format(currencyCode ?? DefaultCurrencyCode, total ?? 0)}";
        }
    }
}
