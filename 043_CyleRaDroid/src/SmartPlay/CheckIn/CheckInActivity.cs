/*
 * Starts the check-in screen for one reservation. ShowCheckIn stores the reservation in a static
 * field and starts the activity. OnCreate then hands that reservation and the intent extras to a
 * new CheckInFragment.
 */
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.SmartPlay.CheckIn
{
    [Activity]
    public class CheckInActivity : BaseActivity
    {
        /// <summary>
        /// The field is shared by all instances, so ShowCheckIn must run before OnCreate, and the
        /// latest call wins.
        /// </summary>
        protected static Cylera.Smart.Play.Model.Data.SmartPlayReservationDetail reservationDetail;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SingleFragment);
            var frag = CheckInFragment.NewInstance();
            frag.Arguments = Intent.Extras;
            frag.ReservationDetail = reservationDetail;

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.inner_container, frag)
                .Commit();
        }
        public static void ShowCheckIn(Context context, Cylera.Smart.Play.Model.Data.SmartPlayReservationDetail reservation)
        {
            reservationDetail = reservation;

            var intent = new Intent(context, typeof(CheckInActivity));
            intent.PutExtra("IsConfirmation", false);
            context.StartActivity(intent);
        }
    }
}
