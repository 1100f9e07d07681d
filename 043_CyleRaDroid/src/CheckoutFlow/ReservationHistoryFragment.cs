/*
 * Specializes the shared reservation history screen for the course app. Services and the history
 * manager are resolved from Locator, and the course-app row adapter is installed before the base
 * view is built. Opening a reservation launches ReservationDetailActivity rather than embedding a
 * detail fragment. A login request code ties the login screen's result back to this fragment,
 * which then switches to the content view. The empty-history state hides its main action, and the
 * no-reservations action triggers an upsell feature.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using CyleRa.Business;
using CyleRa.Business.Services;
using CyleRa.Business.Services.Features;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid;
using CyleRa.Model;
using CyleRa.Mobile.ImageService;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Droid.ReservationHistory;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.CoursePlay.Droid.Util;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.AppBar;
using AndroidX.Core.Widget;
using CyleRa.Checkout.Service;
using Cylera.Mobile.Services.Common.EventArguments;
using Android.Gms.Common.Apis;
using CyleRa.Mobile.Models.DataContracts;
using Google.Android.Material.Snackbar;
using static CyleRa.Checkout.Droid.ReservationDetailBundle;

namespace CyleRa.Droid.CheckoutFlow
{
    public class ReservationHistoryFragment : BaseReservationHistoryFragment
    {
        /// <summary>
        /// Request code matched in OnActivityResult to recognise the return from LoginActivity.
        /// </summary>
        private const int LoginRequestCode = 234;

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // The content view is shown for any result code on return from login, including a
            // cancelled login. Other request codes go to the base handler.
            if (requestCode == LoginRequestCode)
            {
                SwitchToContentView();
            }
            else
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The adapter is assigned first, before base.OnCreateView builds and returns the view.
            viewAdapter = new ReservationHistoryCourseAppViewAdapter(GetBitmapImageService());
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        protected override void OnMainThreadNoHistoryData()
        {
            base.OnMainThreadNoHistoryData();
            if(staticInformationView != null)
            {
               // Invisible rather than Gone, so the hidden action still takes up its layout space.
               staticInformationView.MainAction.Visibility = ViewStates.Invisible; 
            }
        }

        /// <summary>
        /// Uses the platform's root content view as the container id.
        /// </summary>
        protected override int FragmentContainerId => Android.Resource.Id.Content;

        protected override IBitmapImageService GetBitmapImageService() => Locator.Get<IBitmapImageService>();

        public IFeatureService FeatureService => Locator.Get<IFeatureService>();

        protected override ReservationHistoryManager GetReservationHistoryManager() => Locator.Get<ReservationHistoryManager>();

        /// <summary>
        /// Reservation details open in a separate activity, so NewReservationDetailFragment below
        /// returns null.
        /// </summary>
        protected override void OpenReservationDetail(long reservationId, bool isSanitizedReservation)
        {
            ReservationDetailActivity.StartActivity(Activity, reservationId, isSanitizedReservation);
        }

        protected override BaseReservationDetailFragment NewReservationDetailFragment(long reservationId, bool isSanitizedReservation) => null;

        protected override void OnLoginAction()
        {
            var intent = new Intent(Activity, typeof(LoginActivity));
            StartActivityForResult(intent, LoginRequestCode);
        }

        /// <summary>
        /// Each call activates the no-reservations upsell feature through a FeatureService fetched
        /// from Locator at that moment.
        /// </summary>
        protected override void OnNoReservationsAction() => FeatureService.ActivateFeature(Business.Features.GnFeatureType.NoTeeTimesReservationsUpsell);

        /// <summary>
        /// The email address is ignored; external reservations come from TeeTimeCheckoutFlowUtil
        /// instead.
        /// </summary>
        public override Task<IList<ReservationConfirmation>> GetSanitizedReservations(string emailAddress) => TeeTimeCheckoutFlowUtil.GetExternalReservations();
    }
}
