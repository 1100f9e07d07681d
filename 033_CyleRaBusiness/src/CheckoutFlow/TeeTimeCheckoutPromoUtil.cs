/*
 * Builds one string of auto-apply coupon codes from app configuration. Blank codes are dropped,
 * duplicates are removed, and the rest are joined with "|". Example: codes A, blank, B, A give
 * "A|B". No configuration or no codes gives an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.CheckoutFlow
{
    public static class TeeTimeCheckoutPromoUtil
    {
        /// <summary>
        /// Gets auto applied promotion code
        /// </summary>
        /// <returns>promo code string/returns empty string if no data</returns>
        public static string GetAutoApplyPromoCode()
        {
            var couponList = AppConfigService.Configs?.Checkout?.AutoApplyPromoCodes?
                .Where(x=>!string.IsNullOrWhiteSpace(x?.CouponCode)).Select(x => x.CouponCode).ToList() ?? new List<string>();
            couponList = couponList?.Distinct().ToList();
            var allCoupons = string.Empty;
            if (couponList?.Count > 0)
            {
                allCoupons = string.Join("|", couponList);
            }

            return allCoupons;
        }
    }
}
