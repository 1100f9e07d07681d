/*
 * Builds the payment manager screen from a layout, puts the adapter supplied by the base class
 * into a vertical list, and makes a pull-down gesture reload the wallet. The refresh handler is
 * subscribed in CreateRootView and removed in OnDestroyView, so the two must stay paired. The base
 * class's loading state drives the refresh spinner. UpdateAdUi hides the bottom container whatever
 * value of show it gets.
 */
using System;

using Android.Views;

using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;

using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Mobile.AppStyle.Droid;

namespace CyleRa.Checkout.Droid.PaymentView
{
    public abstract class PaymentManagerUiFragment : BasePaymentManagerFragment
    {
        private SwipeRefreshLayout swipeRefresh;
        private RecyclerView recyclerView;
        private View bottomAdContainer;

        protected override View CreateRootView(PaymentManagerViewAdapter adapter, LayoutInflater inflater, ViewGroup container)
        {
            var root = inflater.Inflate(Resource.Layout.fragment_payment_manager, container, false);

            // contact refresh
            swipeRefresh = root.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            // Removed again in OnDestroyView; add or remove both together.
            swipeRefresh.Refresh += SwipeRefreshListener;
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);

            // Setup recycler view adapter
            recyclerView = root.FindViewById<RecyclerView>(Resource.Id.list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(adapter);

            bottomAdContainer = root.FindViewById(Resource.Id.bottom_ad);

            return root;
        }

        public override void OnDestroyView()
        {
            swipeRefresh.Refresh -= SwipeRefreshListener;
            base.OnDestroyView();
        }

        /// <summary>
        /// Pulling down starts a wallet reload through the base class.
        /// </summary>
        protected virtual void SwipeRefreshListener(object sender, EventArgs args) => TriggerGetWallet();

        protected override void RefreshViewAdapterSafely() => RefreshViewAdapterSafely(recyclerView);

        protected override void UpdateAdUi(bool show)
        {
            bottomAdContainer.Visibility = ViewStates.Gone;
        }

        protected override void OnUiThreadUpdateLoadingUi()
        {
            base.OnUiThreadUpdateLoadingUi();
            // Posted onto the view's message queue; the spinner shows exactly while IsLoading() is
            // true.
            swipeRefresh.Post(() => swipeRefresh.Refreshing = IsLoading());
        }
    }
}
