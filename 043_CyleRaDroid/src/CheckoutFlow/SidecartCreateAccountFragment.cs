/*
 * Gives the sidecart account-creation step the tee time checkout manager, taken from the service
 * locator rather than built here.
 */
using CyleRa.Business;
using CyleRa.Checkout.Droid.TeeTimeCheckoutView;
using CyleRa.Checkout.Service.Manager;

namespace CyleRa.Droid.CheckoutFlow
{
    public class SidecartCreateAccountFragment : BaseSidecartCreateAccountFragment
    {
        protected override TeeTimeCheckoutManager GetTeeTimeCheckoutManager() => Locator.Get<TeeTimeCheckoutManager>();
    }
}
