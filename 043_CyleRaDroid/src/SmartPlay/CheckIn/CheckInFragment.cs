/*
 * Course-app check-in screen built on BaseCheckInFragment. It fills the base class's factory hooks
 * with a CustomCheckInViewModel, a PayAndCheckInFragment for the payment step and no ad fragment.
 * It sends player selection and facility details to this app's screens. Each RefreshUi call sets
 * the action-bar title and replaces the list adapter with a new CheckInCourseAppAdapter, and
 * OnViewCreated styles the toolbar.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Droid;
using Cylera.Smart.Play.Droid.CheckIn;
using Cylera.Smart.Play.Droid.LandingPage;
using Cylera.Smart.Play.Droid.PayAndCheckIn;
using Cylera.Smart.Play.Model.Services.CheckIn;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.CheckIn;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using CyleRa.Business;
using CyleRa.Business.SmartPlay;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.SmartPlay.PayAndCheckIn;

namespace CyleRa.Droid.SmartPlay.CheckIn
{
    public class CheckInFragment : BaseCheckInFragment
    {
        /// <summary>
        /// Each access resolves the service again from Locator; nothing is cached here.
        /// </summary>
        public ISmartPlayCheckInService CheckInService => Locator.Get<ISmartPlayCheckInService>();
        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        public ISmartPlayVendorService VendorService => Locator.Get<ISmartPlayVendorService>();

        public override int ContainerId => Resource.Id.inner_container;

        public static CheckInFragment NewInstance()
        {
            var fragment = new CheckInFragment();
            return fragment;
        }

        public override void ShowPlayerSelectionFragment(GolferCountSelectionFragment frag)
        {
            // The selection fragment is shown through this fragment's FragmentManager under a
            // fixed tag.
            frag.Show(FragmentManager, "GolferCountSelectionFragment");
        }

        protected override BasePayAndCheckInFragment CreatePayAndCheckInFragment() => new PayAndCheckInFragment();

        public override void OpenFacilityDetails(long facilityId) => CourseDetailsActivity.Show(Context, (int)facilityId);

        protected override CheckInViewModel CreateViewModel() => new CustomCheckInViewModel(this, VendorService);

        /// <summary>
        /// Ads stay off on this screen (ShowAd is not overridden), so no ad fragment is made.
        /// </summary>
        protected override AndroidX.Fragment.App.Fragment NewAdViewFragment() => null;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Styles are applied only after the base view setup has run.
            SetStyles();
        }

        /// <summary>
        /// Applies the branded look to the toolbar once the view exists.
        /// </summary>
        private void SetStyles()
        {
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
        }

        public override void RefreshUi(string title, IList<IPayCheckInItem> items)
        {
            // The host must be an AppCompatActivity; otherwise the as-cast yields null and the
            // next line throws.
            var activity = Activity as AppCompatActivity;
            activity.SupportActionBar.Title = title;

	        // A new adapter is built on every refresh, with this fragment passed as the ad
	        // fragment provider.
	        viewAdapter = new CheckInCourseAppAdapter(Context, items, this);
            recyclerView.SetAdapter(viewAdapter);
            RefreshViewAdapterSafely(recyclerView);
            SetAdView();
        }
    }
}
