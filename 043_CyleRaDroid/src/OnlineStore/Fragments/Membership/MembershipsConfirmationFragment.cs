/*
 * Shows a membership order confirmation in a list, either for a checkout that just finished or for
 * an existing order taken from order history. OnCreate reads IsOrderHistory, OrderId and
 * FacilityId from Arguments. OnCreateView builds the view model from locator services and either
 * loads the given order or initializes. The view model reports back through OnInitialized, which
 * builds the adapter and wires its events, or through OnNotAuthenticated, which opens login.
 * Pull-to-refresh works only in history mode, and IsBusy drives its spinner, while the toolbar's
 * custom title is swapped with the action bar title around policy pages.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Business.OnlineStore.EventArguments;
using CyleRa.Business.OnlineStore.Services.Membership;
using CyleRa.Business.OnlineStore.ViewManagers.Membership;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation;
using CyleRa.Business.Resources;
using CyleRa.Business.Services;
using CyleRa.Business.Store;
using CyleRa.Droid.Base;
using CyleRa.Droid.OnlineStore.Activities;
using CyleRa.Droid.OnlineStore.Adapters;
using CyleRa.Droid.Util;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.Droid.Util;
using AndroidX.Fragment.App;
using CyleRa.Business;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Droid.OnlineStore.Fragments.Membership
{
    public class MembershipsConfirmationFragment : BaseFragment, IMembershipConfirmationViewManager, 
        SwipeRefreshLayout.IOnRefreshListener
    {
        /// <summary>
        /// This request code is sent with the login intent in OnNotAuthenticated.
        /// </summary>
        private const int LOGIN_REQUEST_CODE = 100;

        public string OrderId { get; set; }
        public int FacilityId { get; set; }
        public bool IsOrderHistory { get; set; }

        private RecyclerView recyclerView;
        private MembershipsConfirmationViewAdapter viewAdapter;
        private MembershipConfirmationViewModel viewModel;
        private SwipeRefreshLayout swipeRefreshLayout;
        private TextView onlineStoreTitle;
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without a bundle the properties keep whatever they already hold (false, null and 0
            // unless set directly), so the fragment takes the non-history path.
            if (Arguments != null)
            {
                IsOrderHistory = Arguments.GetBoolean("IsOrderHistory");
                OrderId = Arguments.GetString("OrderId");
                FacilityId = Arguments.GetInt("FacilityId");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_onlinestore_memberships_confirmation, container, false);

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));

            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
            swipeRefreshLayout.SetOnRefreshListener(this);
            // Swipe-to-refresh is enabled only for history orders, matching the guard in
            // OnRefresh.
            swipeRefreshLayout.Enabled = IsOrderHistory;

            // The title view is found only when the host is an OnlineStoreActivity; otherwise
            // onlineStoreTitle stays null and every later title toggle skips it.
            var toolbar = (Activity as OnlineStoreActivity)?.Toolbar;
            onlineStoreTitle = toolbar?.FindViewById<TextView>(Resource.Id.OnlineStoreTitle);
            if (onlineStoreTitle != null)
            {
                onlineStoreTitle.Text = CourseAppsResources.OnlineStoreConfirmationHeader;
            }

            // A recreated view makes a new view model and, through OnInitialized, a new adapter,
            // so the old adapter's handler is dropped here first.
            if (viewAdapter != null)
                viewAdapter.OnKeyActionEvent -= OnKeyActionListener;

            // The fragment passes itself as the view manager, so the view model's callbacks arrive
            // on this instance.
            viewModel = new MembershipConfirmationViewModel(
                this,
                Business.Locator.Get<IAuthenticationService>(),
                Business.Locator.Get<IMembershipsStoreService>(),
                Business.Locator.Get<MembershipCheckoutManager>(),
                Business.Locator.Get<IOnlineStoreOrderService>());

            // History mode loads the given order by id and facility; otherwise Initialize runs
            // with no order id.
            if (IsOrderHistory)
            {
                viewModel.Load(OrderId, FacilityId);
            }
            else
            {
                viewModel.Initialize();
            }            

            return view;            
        }

        public override void OnResume()
        {
            base.OnResume();
            
            (Activity as MembershipsConfirmationActivity)?.SetScreenTitle(CourseAppsResources.MembershipOrderDetailsTitle);
            // This also restores the custom title after a return from the web view, where
            // ShowPolicyListener turned it off.
            SetCustomTitleEnabled(true);
        }

        public override void OnDestroyView()
        {
            // The handlers are detached so the adapter cannot call into the fragment once its view
            // is gone.
            if (viewAdapter != null)
            {
                viewAdapter.OnKeyActionEvent -= OnKeyActionListener;
                viewAdapter.ShowPolicyEvent -= ShowPolicyListener;
            }

            base.OnDestroyView();
        }

        protected virtual void OnKeyActionListener(object sender, StringEventArgs args)
        {
            // Any key action closes the whole hosting activity, not just this fragment.
            Activity.Finish();
        }

        protected virtual void ShowPolicyListener(object sender, PolicyEventArgs args)
        {
            var item = args.PolicyItem;
            // A policy with a URL opens in the in-app web view with the action bar title in use; a
            // policy without one shows its HTML text in a dialog.
            if (!string.IsNullOrEmpty(item.Url))
            {
                SetCustomTitleEnabled(false);
                UrlUtil.OpenInnerWebView(Activity as BaseActivity, item.Url, item.Title);
            }
            else
            {
                CyleRa.Checkout.Droid.Util.CheckoutModuleDialogUtil.ExtendPresentHtmlDialog(this, item.Title, item.Text);
            }
        }

        private void SetCustomTitleEnabled(bool showCustomTitle)
        {
            var actionBar = (Activity as OnlineStoreActivity)?.SupportActionBar;
            // When true, the up arrow and action bar title are hidden and the toolbar TextView is
            // shown; when false, the reverse. Invisible keeps the TextView's space in the layout.
            actionBar?.SetDisplayHomeAsUpEnabled(!showCustomTitle);
            actionBar?.SetDisplayShowTitleEnabled(!showCustomTitle);

            if (onlineStoreTitle != null)
            {
                onlineStoreTitle.Visibility = showCustomTitle ? ViewStates.Visible : ViewStates.Invisible;
            }
        }

        #region IMembershipConfirmationViewManager implementation

        public void OnNotAuthenticated()
        {
            var intent = new Intent(Activity, typeof(LoginActivity));
            StartActivityForResult(intent, LOGIN_REQUEST_CODE);
        }

        public void OnInitialized()
        {
            // This callback can come from the view model off the UI thread, while the adapter and
            // RecyclerView must be touched on it.
            ExecuteActionOnUiThread(() =>
            {
                viewAdapter = new MembershipsConfirmationViewAdapter(Activity, viewModel);
                viewAdapter.OnKeyActionEvent += OnKeyActionListener;
                viewAdapter.ShowPolicyEvent += ShowPolicyListener;
                recyclerView.SetAdapter(viewAdapter);
            });
        }

        #endregion

        public void OnRefresh()
        {
            // Outside history mode a refresh does nothing, though swipe is disabled there anyway.
            if (IsOrderHistory)
            {
                viewModel.Load(OrderId, FacilityId);
            }
        }

        public override void IsBusy(bool busy)
        {
            base.IsBusy(busy);

            // swipeRefreshLayout is assigned only in OnCreateView, so a busy change before that is
            // ignored here. Post queues the spinner change onto the view's UI thread.
            if (swipeRefreshLayout == null)
                return;
            swipeRefreshLayout.Post(() => swipeRefreshLayout.Refreshing = busy);
        }
    }
}
