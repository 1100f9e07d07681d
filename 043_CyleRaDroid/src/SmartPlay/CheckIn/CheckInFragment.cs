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
        public override ISmartPlayCheckInService CheckInService => Locator.Get<ISmartPlayCheckInService>();
        public override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        public override ISmartPlayVendorService VendorService => Locator.Get<ISmartPlayVendorService>();

        public override int ContainerId => Resource.Id.inner_container;

        public static CheckInFragment NewInstance()
        {
            var fragment = new CheckInFragment();
            return fragment;
        }

        public override void ShowPlayerSelectionFragment(GolferCountSelectionFragment frag)
        {
            // Shown as a dialog on the fragment manager under a fixed tag.
            frag.Show(FragmentManager, "GolferCountSelectionFragment");
        }

        protected override BasePayAndCheckInFragment CreatePayAndCheckInFragment() => new PayAndCheckInFragment();

        /// <summary>
        /// The facility id is narrowed to int; ids above int range would wrap.
        /// </summary>
        public override void OpenFacilityDetails(long facilityId) => CourseDetailsActivity.Show(Context, (int)facilityId);

        protected override CheckInViewModel CreateViewModel() => new CustomCheckInViewModel(this, VendorService);

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetStyles();
        }

        /// <summary>
        /// Applies the branded look to the check-in, cancel and toolbar views once the view exists.
        /// </summary>
        private void SetStyles()
        {
            TextViewStyles.SetPrimaryStyleDrawAsButton(checkInBtn);
            TextViewStyles.SetInversePrimaryStyleWithBorderAsButton(cancelBtn);
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
        }

        public override void RefreshUi(string title, bool isConfirmation, bool isAllowedToCheckIn, IList<PayCheckInItem> items)
        {
            // Assumes the host is an AppCompatActivity with a support action bar; otherwise this
            // throws.
            var activity = (AppCompatActivity)(Activity as AppCompatActivity);
            activity.SupportActionBar.Title = title;
            // Buttons are hidden both on the confirmation view and when check-in is not allowed,
            // so a confirmation never offers check-in again.
            var hideButtons = isConfirmation || !isAllowedToCheckIn;

	        // A new adapter is built on every refresh rather than updating the old one's items.
	        var adapter = new CheckInCourseAppAdapter(items);
            recyclerView.SetAdapter(adapter);
            RefreshViewAdapterSafely(recyclerView);
            checkInBtn.Visibility = hideButtons ? ViewStates.Gone : ViewStates.Visible;
            cancelBtn.Visibility = hideButtons ? ViewStates.Gone : ViewStates.Visible;
            // The container is hidden too, so no empty button area is left.
            buttonContainer.Visibility = hideButtons ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
