/*
 * Supplies promo-code text. Two methods build count messages with an HTML-bolded number through
 * string.Format, choosing "code" or "codes" with PluralCodeString, and static fields hold labels
 * and a delegate that formats an expiry date.
 */
using System;

namespace CyleRa.Checkout.Service
{
    public static class RedeemPromoCodesResource
    {
        public static string GetFormattedAvaliablePromoCodeMessage(int eligiblePormoCount)
        {
            return string.Format("You have <b>{0}</b> eligible promo {1}. Would you like to redeem them on this round?", eligiblePormoCount, PluralCodeString(eligiblePormoCount));
        }

        public static string GetFormattedAppliedPromoCodeMessage(int eligiblePormoCount)
        {
            return string.Format("You have <b>{0}</b> promo {1} applied to this round.", eligiblePormoCount, PluralCodeString(eligiblePormoCount));
        }

        /// <summary>
        /// Only counts above one are plural, so 0 gives "promo code" as does any negative count.
        /// </summary>
        public static string PluralCodeString(int count) => count > 1 ? "codes" : "code";

        public static string PromoBoxAndBottomSheetTitle = "Promotions, Rewards & Monthly Credits";
        public static string Redeem = "Redeem";
        public static string ReturnToCheckout = "Return to Checkout";
        public static string RemoveAll = "Remove All";

        public static string NoMorePromoCodesCanBeAdded = "No more promo codes can be added";
        public static string TotalDueEqualsZero = "Total Due Now = $0";


        public static string Expiration = "Expiration ";

        /// <summary>
        /// Uses a fixed month/day/year pattern; the "/" characters are still replaced by the
        /// current culture's date separator because they are not escaped.
        /// </summary>
        public static System.Func<DateTime, string> PromoCodeExpiration = (dateTime) => {
            return $"Expires {dateTime.ToString("MM/dd/yyyy")}";
        };

        public static string Codecannotbecombinedwithotheroffer = "cannot be combined with any other offer";


        public static string AutoAppliedCodes = "";
    }
}
