/*
 * Gives the account-credit step of tee time checkout two things: the payment manager, taken from
 * the service locator, and the tee time checkout data looked up under the "accountCredit" key.
 */
using CyleRa.Business;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Droid.CheckoutFlow
{
    public class AccountCreditApplyFragment : BaseAccountCreditApplyFragment
    {
        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override IPaymentManager GetPaymentManager() => Locator.Get<IPaymentManager>();

        protected override TeeTimeCheckoutData GetCheckoutData() => TeeTimeCheckoutFlowUtil.GetTeeTimeCheckoutDataOrNull("accountCredit");
    }
}
