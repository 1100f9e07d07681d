/*
 * Flags a promo's primary action as invalid when the query is null or its title or URL is blank.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Util
{
    public static class PromotionalUtil
    {
        public static bool IsPrimaryActionInvalid(this PromoQuery promoQuery)
        {
            return string.IsNullOrWhiteSpace(promoQuery?.PrimaryActionTitle) || string.IsNullOrWhiteSpace(promoQuery?.PrimaryActionUrl);
        }
    }
}
