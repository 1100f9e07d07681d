/*
 * VIP subscription contract whose calls return results wrapped in PassFail, which holds either
 * data or an exception. Each call takes an email and a forceQuery flag that defaults to false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service
{
    public interface IVipAccountManager
    {
        Task<PassFail<IList<ProductSubscription>>> GetAllProductSubscriptions(string emailAddress, bool forceQuery = false);

        Task<PassFail<ProductSubscription>> GetActiveProductSubscription(string emailAddress, bool forceQuery = false);

        /// <summary>
        /// The overloads narrow the lookup step by step: from any active subscription, to one
        /// product type, to a product type plus a product id.
        /// </summary>
        Task<PassFail<ProductSubscription>> GetActiveProductSubscriptionOfType(string emailAddress, int productTypeId, bool forceQuery = false);

        Task<PassFail<ProductSubscription>> GetActiveProductSubscriptionOfType(string emailAddress, int productTypeId, int productId, bool forceQuery = false);

        Task<PassFail<bool>> HasActiveSubscription(string emailAddress, bool forceQuery = false);

        Task<PassFail<bool>> HasActiveSubscriptionOfType(string emailAddress, int productTypeId, bool forceQuery = false);

        Task<PassFail<bool>> HasActiveSubscriptionOfType(string emailAddress, int productTypeId, int productId, bool forceQuery = false);

        /// <summary>
        /// Both obsolete lookups point to GetActiveProductSubscription. The second overload adds a
        /// product type id, placed before the email.
        /// </summary>
        [Obsolete("Use GetActiveProductSubscription() instead")]
        Task<PassFail<VipAccountInformation>> GetVipAccountInformationAsync(string emailAddress, bool forceQuery = false);

        [Obsolete("Use GetActiveProductSubscription() instead")]
        Task<PassFail<VipAccountInformation>> GetVipAccountInformationAsync(int productTypeId, string emailAddress, bool forceQuery = false);
    }
}
