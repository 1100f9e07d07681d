/*
 * Lists the memberships for the facility IDs passed in the fragment arguments. OnCreate reads the
 * IDs and starts the view model's asynchronous load without awaiting it; OnCreateView builds the
 * list and a swipe-to-refresh layout whose spinner then follows the view model's busy state
 * through IsBusy. Pulling down forces a reload on a background task, tapping an item replaces this
 * screen with a details fragment on the back stack, and the view model switches the empty-list
 * message on or off.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;

using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.OnlineStore.ViewManagers.Membership;
using CyleRa.Business.OnlineStore.ViewModels.Membership;
using CyleRa.Business.Store;
using CyleRa.Droid.Base;
using CyleRa.Droid.Listeners;
using CyleRa.Droid.OnlineStore.Adapters;
using CyleRa.Droid.Setup;

namespace CyleRa.Droid.OnlineStore.Fragments.Membership
{
    /// <summary>
    /// A fragment used to show all memberships for a given course
    /// </summary>
    public class MembershipsFragment : BaseFragment, IFeatureFragment, SwipeRefreshLayout.IOnRefreshListener, IMembershipsViewManager
    {
        /// <summary>
        /// Bundle key under which the caller must store the int array of facility IDs.
        /// </summary>
        public const string FacilityIdsKey = "FacilityIdsKey"; 

        private RecyclerView recyclerView;
        private TextView noItemsView;
        private SwipeRefreshLayout swipeRefresh;

        public View NoItemsView => noItemsView;

        protected MembershipsAdapter PromotionsAdapter { get; set; }

        public MembershipsViewModel ViewModel { get; private set; }

        private IEnumerable<int> _facilityIds;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Arguments must be set; a missing key yields null, which is passed on to
            // InitializeAsync unchanged.
            _facilityIds = Arguments.GetIntArray(FacilityIdsKey);

            ViewModel = new MembershipsViewModel(this, Locator.Get<IMembershipsStoreService>(), Locator.Get<CyleRa.Business.OnlineStore.Services.Membership.MembershipCheckoutManager>());
            // Not awaited, so the views may be built before loading ends; OnCreateView reads Busy
            // and IsBusy applies later changes.
            ViewModel.InitializeAsync(_facilityIds);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_memberships, container, false);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            noItemsView = view.FindViewById<TextView>(Resource.Id.noItemsMessage);

            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
            swipeRefresh.SetOnRefreshListener(this);
            // Shows the spinner at once if loading is still running from OnCreate.
            swipeRefresh.Refreshing = ViewModel.Busy;
            noItemsView.Text = ViewModel.NoMembershipsMessage;

            SetupRecyclerView();

            return view;
        }

        public override void IsBusy(bool isBusy)
        {
            base.IsBusy(isBusy);
            // Busy changes before OnCreateView are skipped here; OnCreateView picks up the current
            // state from ViewModel.Busy.
            if(swipeRefresh == null) return;
            // Posted so the spinner is changed on the UI thread even when IsBusy is called from
            // elsewhere.
            swipeRefresh.Post(() => swipeRefresh.Refreshing = isBusy);
        }

        protected virtual void SetupRecyclerView()
        {
            PromotionsAdapter = new MembershipsAdapter(ViewModel, false);

            var linearLayoutManager = new LinearLayoutManager(Context);
            var loadMoreListener = new LoadMoreRecyclerViewOnScrollListener(linearLayoutManager);
            recyclerView.SetLayoutManager(linearLayoutManager);
            recyclerView.AddOnScrollListener(loadMoreListener);
            recyclerView.SetAdapter(PromotionsAdapter);

            // Loads the memberships the view model holds at this moment into the new adapter.
            PromotionsAdapter.SetMemberships(ViewModel.Memberships);
        }

        public GnFeatureZone Zone { get; set; }

        public void OnRefresh()
        {
            // Runs on the thread pool so the refresh callback returns at once; the spinner is
            // turned off through IsBusy.
            Task.Run(() => ViewModel.ForceRefreshAsync());
        }

        public void OpenDetails(MembershipInfoViewModel itemClicked)
        {
            // A null item is ignored.
            if (itemClicked == null) return;

            var membershipDetailsFragment = MembershipDetailsFragment.NewInstance(itemClicked, ViewModel);
            var currentScreenId = (base.Activity as OnlineStoreActivity).FragmentContainerId;
            var fm = base.Activity.SupportFragmentManager;
            // Replaces the current screen and adds the change to the back stack, so Back returns
            // to this list.
            fm.BeginTransaction()
                .Replace(currentScreenId, membershipDetailsFragment)
                .SetTransition(AndroidX.Fragment.App.FragmentTransaction.TransitFragmentOpen)
                .AddToBackStack(null)
                .Commit();
        }

        public void ToggleNoMembershipsMessage(bool isNoMemberships)
        {
            // May be called off the UI thread; the null check covers calls made before the view
            // exists.
            ExecuteActionOnUiThread(() =>
            {
                if(NoItemsView != null)
                {
                    NoItemsView.Visibility = isNoMemberships ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

    }
}
