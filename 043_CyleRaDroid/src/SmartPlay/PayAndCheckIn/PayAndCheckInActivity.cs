/*
 * Hosts the pay-and-check-in fragment. ShowPayAndCheckIn builds the argument bundle from the
 * reservation and facility ids, and OnCreate passes the started intent's extras on to the
 * fragment.
 */
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Droid.Base;
using Cylera.Smart.Play.Droid.PayAndCheckIn;
using Cylera.Smart.Play.Model.Data;
using System.Collections.Generic;

namespace CyleRa.Droid.SmartPlay.PayAndCheckIn
{
    [Activity()]
    public class PayAndCheckInActivity : BaseActivity
    {
        /// <summary>
        /// Protected so that subclasses can reach the fragment created in OnCreate.
        /// </summary>
        protected PayAndCheckInFragment fragment;
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_fragment_with_toolbar);

            fragment = PayAndCheckInFragment.NewInstance();
            fragment.Arguments = Intent.Extras;

            SupportFragmentManager.BeginTransaction()
                            .Replace(Resource.Id.fragmentContainer, fragment)
                            .Commit();
        }
        public static void ShowPayAndCheckIn(Context context, long reservationId, long facilityId, IList<Slot> avaliableBookingSlots, SmartPlayReservationDetail reservationDetail = null)
        {
            var intent = new Intent(context, typeof(PayAndCheckInActivity));
            // A newly built Intent has no extras yet, so the helper gets a null bundle along with
            // the two ids, and the bundle it returns is what goes onto the intent.
            Bundle extras = BasePayAndCheckInFragment.GetPayAndCheckInArguments(intent.Extras, reservationId, facilityId);
            intent.PutExtras(extras);
            context.StartActivity(intent);
        }
    }
}
