/*
 * Supplies the alternate-offer dialog's checkout data by asking the checkout flow utility for the
 * entry keyed "alternateOffer".
 */
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Service.Model;
using CyleRa.Business.Util;

namespace CyleRa.Droid.CheckoutFlow
{
    public class AlternateOfferDialogFragment: BaseAlternateOfferDialogFragment
    {
        protected override TeeTimeCheckoutData GetCheckoutData()    => TeeTimeCheckoutFlowUtil.GetTeeTimeDetailDataOrNull("alternateOffer");
    }
}
