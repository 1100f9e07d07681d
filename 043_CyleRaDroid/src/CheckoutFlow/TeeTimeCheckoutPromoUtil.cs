/*
 * Returns the auto-apply promotional code for tee-time checkout as a string built on each call.
 */
namespace CyleRa.Droid.CheckoutFlow
{
    public static class TeeTimeCheckoutPromoUtil
    {
        public static string GetAutoApplyPromoCode()
        {

            var promotionalCode = $"";

            return promotionalCode;
        }

    }
}
