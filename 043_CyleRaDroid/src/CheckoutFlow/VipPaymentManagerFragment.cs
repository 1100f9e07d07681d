/*
 * A VIP-mode payment manager that reports the membership manage-payments screen to analytics.
 */
using CyleRa.Business;
using CyleRa.Checkout.Droid.ViewHolders;

namespace CyleRa.Droid.CheckoutFlow
{
    public class VipPaymentManagerFragment : PaymentManagerFragment
    {
        protected override bool IsVipPayment => true;
        protected override void ReportScreen() => AppAnalytics.ReportManagePaymentsMembershipScreen();
    }
}
