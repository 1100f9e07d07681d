using System.Threading.Tasks;
using CyleRa.Checkout.Service;

namespace CyleRa.Business.Helpers
{
    /// <summary>
    /// Whether the golfer with this email holds an active VIP subscription. A failed query counts
    /// as no subscription.
    /// </summary>
    public static class SubscriptionHelper
    {
        public static async Task<bool> IsSubscriptionActiveForEmailAsync(string emailAddress, bool forceQuery = false)
        {
            var result = await Locator.Get<IVipAccountManager>().HasActiveSubscription(emailAddress, forceQuery).ConfigureAwait(false);
            return result.Exception == null && result.Data;
        }
    }
}
