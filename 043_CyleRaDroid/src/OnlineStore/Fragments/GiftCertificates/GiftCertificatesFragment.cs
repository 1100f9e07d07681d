/*
 * Lists the gift certificates for a set of facilities in a pull-to-refresh RecyclerView and opens
 * a details screen for a tapped item. OnCreate builds the view model with this fragment as its
 * view manager and starts loading without waiting for it. The view model's callbacks, IsBusy and
 * ToggleNoGiftCertificatesMessage, tolerate views that do not exist yet and route their view
 * changes through Post or ExecuteActionOnUiThread.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Animation;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate;
using CyleRa.Business.Resources;
using CyleRa.Business.Store;
using CyleRa.Checkout.Service;
using CyleRa.Droid.Base;
using CyleRa.Droid.Listeners;
using CyleRa.Droid.OnlineStore.Adapters.GiftCertificates;
using CyleRa.Droid.Setup;
using Java.Lang;

namespace CyleRa.Droid.OnlineStore.Fragments.GiftCertificates
{
    public class GiftCertificatesFragment
        : BaseFragment, IFeatureFragment, IGiftCertificatesViewManager, SwipeRefreshLayout.IOnRefreshListener
    {
        /// <summary>
        /// Same string as OnlineStoreFragment.FacilityIdsKey, so one argument bundle can carry
        /// facility ids for either fragment.
        /// </summary>
        public const string FacilityIdsKey = "FacilityIdsKey";

        private RecyclerView recyclerView;

        private TextView noItemsView;
        private SwipeRefreshLayout swipeRefresh;
        protected GiftCertificatesViewModel ViewModel;
        protected IEnumerable<int> _facilityIds;

        public View NoItemsView => noItemsView;

        #region Properties

        protected GiftCertificatesAdapter Adapter { get; set; }

        public GnFeatureZone Zone { get; set; }
        
        protected IGiftCertificatesStoreService GiftCertificateStoreService => Locator.Get<IGiftCertificatesStoreService>();
        
        protected ICyleRaFacilityService FacilityService => Locator.Get<ICyleRaFacilityService>();
        

        #endregion

        #region BaseFragment overrides
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Arguments must be set. If the key is absent, GetIntArray returns null, and that null
            // is what InitializeAsync receives.
            _facilityIds = Arguments.GetIntArray(FacilityIdsKey);
            ViewModel = new GiftCertificatesViewModel(this, GiftCertificateStoreService, Locator.Get<CyleRa.Business.OnlineStore.Services.GiftCertificate.GiftCertificateCheckoutManager>());
            // The returned task is not awaited, so loading continues while the view is built, and
            // OnCreateView reads Busy to show its state at that moment.
            ViewModel.InitializeAsync(_facilityIds);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.onlinestore_list_frag, container, false);

            recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.gift_certificates_recycler_view);
            noItemsView = rootView.FindViewById<TextView>(Resource.Id.no_items_text_view);
            swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);

            swipeRefresh.SetOnRefreshListener(this);
            swipeRefresh.Refreshing = ViewModel.Busy;
            noItemsView.Text = ViewModel.NoGiftCertificatesMessage;

            SetupRecyclerView();

            return rootView;
        }

        public override void IsBusy(bool isBusy)
        {
            base.IsBusy(isBusy);
            // Posting to the SwipeRefreshLayout applies the change on its UI thread. Before
            // OnCreateView the field is null, and only the base call runs.
            swipeRefresh?.Post(() => swipeRefresh.Refreshing = isBusy);
        }
        #endregion
        /// <summary>
        /// Called from OnCreateView, so each newly created view gets a fresh adapter, layout
        /// manager and load-more scroll listener.
        /// </summary>
        protected virtual void SetupRecyclerView()
        {
            Adapter = new GiftCertificatesAdapter();
            var layoutManager = new LinearLayoutManager(Context);
            var scrollListener = new LoadMoreRecyclerViewOnScrollListener(layoutManager);

            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.AddOnScrollListener(scrollListener);
            recyclerView.SetAdapter(Adapter);

            Adapter.SetViewModel(ViewModel.GiftCertificates);
        }

        public void OnRefresh()
        {
            // ForceRefreshAsync runs on the thread pool and is not awaited, so OnRefresh returns
            // at once.
            Task.Run(ViewModel.ForceRefreshAsync);
        }

        /// <summary>
        /// Null clicks are ignored. The details fragment replaces the list in the activity's
        /// container and is added to the back stack, so Back returns here. The host activity must
        /// be an OnlineStoreActivity, or the casts yield null.
        /// </summary>
        public void OpenDetails(GiftCertificateInfoViewModel itemClicked)
        {
            if (itemClicked == null)
                return;

            var detailFragment = new GiftCertificateDetailsFragment(FacilityService, itemClicked, ViewModel);
            int containerId = (Activity as OnlineStoreActivity).FragmentContainerId;
            var fragmentManager = Activity.SupportFragmentManager;
            (Activity as OnlineStoreActivity).Title = CourseAppsResources.GiftCertificateDetails;

            fragmentManager.BeginTransaction()
                .Replace(containerId, detailFragment)
                .SetTransition(AndroidX.Fragment.App.FragmentTransaction.TransitFragmentFade)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// Shows the empty-state text when true and removes it from layout when false. A call made
        /// before the view exists changes nothing.
        /// </summary>
        public void ToggleNoGiftCertificatesMessage(bool isNoGiftCertificates)
        {
            ExecuteActionOnUiThread(() => 
            {
                if (NoItemsView != null)
                {
                    NoItemsView.Visibility = isNoGiftCertificates ? ViewStates.Visible : ViewStates.Gone;
                }                
            });
        }
    }
}
