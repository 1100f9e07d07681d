/*
 * Fills the VIP purchase view with fixed resource text and a purchase date built from the current
 * local time.
 */
using System;

namespace CyleRa.Checkout.Service.Views
{
    public static class TeeTimeVipPurchaseViewUtil
    {
        public static void SetUi(ITeeTimeVipPurchaseView view)
        {
            view.VipDetail = TeeTimeCheckoutFlowResource.VipPurchasedDetails;
            view.PurchaseText = TeeTimeCheckoutFlowResource.VipPurchasedText;
            view.PurchaseDate = TeeTimeCheckoutFlowResource.VipPurchasedDate(DateTime.Now);
        }
    }
}
