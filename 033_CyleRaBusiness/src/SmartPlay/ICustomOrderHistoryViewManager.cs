/*
 * Extends the order-history view manager with screens for membership and gift-certificate orders,
 * each opened by order id and facility id.
 */
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.OrderHistory;

namespace CyleRa.Business.SmartPlay
{
    public interface ICustomOrderHistoryViewManager : IOrderHistoryViewManager, IBaseSmartPlayViewManager
    {
        void ShowMembershipOrder(string orderId, int facilityId);

        void ShowGiftCertificateOrder(string orderId, int facilityId);
    }
}
