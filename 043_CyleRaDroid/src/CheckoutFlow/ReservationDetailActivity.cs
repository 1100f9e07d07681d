/*
 * Opens a reservation's detail screen for a given reservation id. StartActivity packs the id and
 * two flags into the launch intent under the keys from ReservationDetailBundle. OnCreate reads
 * them back and places a ReservationDetailFragment in the fragment container, then applies the
 * primary toolbar styling. The hosted fragment gets the first chance to handle the back button
 * before the activity's default back behavior runs.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Droid;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.CheckoutFlow;
using static CyleRa.Checkout.Droid.ReservationDetailBundle;

namespace CyleRa.Droid.CheckoutFlow
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ReservationDetailActivity : BaseCheckoutModuleActivity
    {
        /// <summary>
        /// Container id shared by OnCreate and OnBackPressed. It is a public static field, so
        /// changing it changes where both the fragment is placed and where back handling looks for
        /// it.
        /// </summary>
        public static int FragmentContainerId = DefaultFragmentContainerId;

        /// <summary>
        /// Forwards to the ReservationDetailBundle key so the launch intent and this activity read
        /// and write the same extra name.
        /// </summary>
        private static string ReservationIdKey => ReservationDetailBundle.ReservationIdKey;

        private static string IsSanitizedReservationKey => ReservationDetailBundle.IsSanitizedReservationKey;

        private static string TriggerPayCheckInKey => ReservationDetailBundle.TriggerPayCheckInKey;

        /// <summary>
        /// Entry point for callers. Each value goes into the intent as an extra, and
        /// triggerPayCheckIn defaults to false when omitted.
        /// </summary>
        public static void StartActivity(Context context, long reservationId, bool isSanitizedReservation, bool triggerPayCheckIn = false)
        {
            var intent = new Intent(context, typeof(ReservationDetailActivity));
            intent.PutExtra(ReservationIdKey, reservationId);
            intent.PutExtra(IsSanitizedReservationKey, isSanitizedReservation);
            intent.PutExtra(TriggerPayCheckInKey, triggerPayCheckIn);
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var containerId = FragmentContainerId;
            // The fragment is added only when the container is empty. After recreation the
            // fragment manager has already restored the fragment, so adding again would stack a
            // second copy.
            if (SupportFragmentManager.FindFragmentById(containerId) == null)
            {
                // Missing extras fall back to reservation id 0 and both flags false.
                long reservationId = Intent.GetLongExtra(ReservationIdKey, 0);
                bool isSanitizedReservation = Intent.GetBooleanExtra(IsSanitizedReservationKey, false);
                bool triggerPayCheckIn = Intent.GetBooleanExtra(TriggerPayCheckInKey, false);
                SupportFragmentManager.BeginTransaction()
                    .Add(containerId, ReservationDetailFragment.NewInstance(reservationId, isSanitizedReservation, triggerPayCheckIn))
                    .Commit();
            }
            ActivityUtil.SetPrimaryStylesWithToolBar(null, this);
            SupportActionBar.SetBackgroundDrawable(ActivityUtil.GetDrawableActionBarPrimary());
        }

        public override void OnBackPressed()
        {
            var fragment = SupportFragmentManager.FindFragmentById(FragmentContainerId);
            // The back press is consumed only when the container's fragment implements
            // IOnBackListener and its OnBack returns true. A missing fragment, or one of another
            // type, makes the expression null, so control falls through to the default back
            // handling.
            if ((fragment as IOnBackListener)?.OnBack() == true)
            {
                return;
            }

            base.OnBackPressed();
        }
    }
}
