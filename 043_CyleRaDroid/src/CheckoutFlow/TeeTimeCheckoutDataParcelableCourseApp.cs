/*
 * Adds a guest rate flag and an optional guest rate value to the checkout data.
 */
using Android.OS;
using CyleRa.Checkout.Droid.Model;

namespace CyleRa.Droid.CheckoutFlow
{
    public class TeeTimeCheckoutDataParcelableCourseApp : TeeTimeCheckoutDataParcelable
    {
        public bool IsGuestRateActive { get; set; }

        public int? GuestRate { get; set; }
    }
}
