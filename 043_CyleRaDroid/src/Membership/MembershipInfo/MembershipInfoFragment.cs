/*
 * Shows memberships as horizontally scrolling cards that snap into place, with dot indicators.
 * OnCreateView inflates the layout and sets up the list. When the host is MembershipInfoActivity,
 * it also sets the toolbar close icon. It then creates and loads a view model built from the
 * memberships store and authentication services. Results arrive through ShowMembershipInformation;
 * an empty result shows a not-found message instead.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business;
using CyleRa.Business.Common.Collections;
using CyleRa.Business.Membership;
using CyleRa.Business.Membership.Model;
using CyleRa.Business.Resources;
using CyleRa.Business.Store;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Droid.Base;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Views;
using Cylera.Mobile.Services.AuthenticationService;
using Platform = AndroidX.Fragment.App;

namespace CyleRa.Droid.Membership.MembershipInfo
{
    public class MembershipInfoFragment : CourseAppsBaseFragment, IMembershipInfoViewManager
    {
        protected MembershipInfoViewModel ViewModel { get; set; }

        protected RecyclerView RecyclerView { get; set; }
        protected TextView ErrorTextView { get; set; }

        protected MembershipInfoAdapter MembershipsAdapter { get; set; }

        public static MembershipInfoFragment NewInstance()
        {
            return new MembershipInfoFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_membership_info, container, false);

            // The adapter and error view are ready before the view model is created and loaded,
            // because ShowMembershipInformation relies on both.
            SetupView(view, container);
            SetupNavigationBar(view, container);
            
            ViewModel = CreateViewModel();
            ViewModel.Load();

            return view;
        }

        protected virtual void SetupView(View view, ViewGroup container)
        {
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.memberShipsRecyclerView);
            ErrorTextView = view.FindViewById<TextView>(Resource.Id.errorTextView);

            SetupRecyclerView();
        }

        protected virtual void SetupNavigationBar(View view, ViewGroup container)
        {
            // With any other host activity, the toolbar is left untouched.
            if(Activity is MembershipInfoActivity activity)
            {
                activity.Toolbar.SetNavigationIcon(Resource.Drawable.ic_close);
                activity.Toolbar.NavigationClick += OnBackEvent;
            }
        }

        protected virtual void SetupRecyclerView()
        {
            MembershipsAdapter = new MembershipInfoAdapter();

            // Horizontal and not reversed. LinearSnapHelper settles the card nearest the center
            // after a fling, and the decorator draws the dots in ControlNormalSecondary.
            var layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            var snapHelper = new LinearSnapHelper();

            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetAdapter(MembershipsAdapter);
            snapHelper.AttachToRecyclerView(RecyclerView);
            RecyclerView.AddItemDecoration(new RecyclerViewDotsDecorator(DroidColors.ControlNormalSecondary));
        }

        protected virtual MembershipInfoViewModel CreateViewModel()
        {
            // Both services are fetched from Locator each time a view model is created.
            return new MembershipInfoViewModel(this, Locator.Get<IMembershipsStoreService>(), Locator.Get<IAuthenticationService>());
        }

        public void ShowMembershipInformation(ExtendedObservableCollection<MembershipInformation> membershipInformation)
        {
            // Expects a non-null collection. An empty one only shows the message, and the adapter
            // keeps whatever it showed before.
            if (membershipInformation.Any())
            {
                ErrorTextView.Visibility = ViewStates.Gone;
                MembershipsAdapter.SetMemberships(membershipInformation);
            }
            else
            {
                ErrorTextView.Text = CourseAppsResources.MembershipInfoNotFound;
                ErrorTextView.Visibility = ViewStates.Visible;
            }
        }

        protected virtual void OnBackEvent(object sender, EventArgs e)
        {
            CloseDialog();
        }

        private void CloseDialog()
        {
            // Closing starts MainActivity with a plain intent instead of finishing the current
            // activity.
            Intent i = new Intent(Context, typeof(MainActivity));
            StartActivity(i);
        }
    }
}
