/*
 * Builds the tee time detail screen and hands its views to the hooks of the base fragment: a list
 * bound to the adapter it is given, a continue-to-checkout action, an alternate offer banner and a
 * grand total label. Loading updates go through the pull-to-refresh control, which is used only as
 * a spinner. At the time the update runs, it reads the loading state again from the manager. A
 * separate scroll listener hides a floating button while the list scrolls one way and shows it
 * again when the list scrolls the other way.
 */
using CyleRa.Checkout.Service;

using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Checkout.Droid.Util;
using Android.Widget;
using Android.App;
using AndroidX.Fragment.App;
using Google.Android.Material.FloatingActionButton;
using CyleRa.Mobile.AppStyle.Droid;
namespace CyleRa.Checkout.Droid.TeeTimeDetailView
{
    public abstract class TeeTimeDetailUiFragment : BaseTeeTimeDetailFragment
    {
        private TextView alternateOfferBanner;
        private View alternateOfferBannerSpacer;

        private SwipeRefreshLayout swipeRefresh;
        private RecyclerView recyclerView;
        protected TextView continueToCheckoutAction;
        protected TextView bookingGrantTotal;

        protected override View CreateRootView(TeeTimeDetailViewAdapter adapter, LayoutInflater inflater, ViewGroup container)
        {
            var layout = Resource.Layout.fragment_tee_time_detail_plus;
            var loadedView = inflater.Inflate(layout, container, false);
            alternateOfferBanner = loadedView.FindViewById<TextView>(Resource.Id.alternate_offer_banner);
            alternateOfferBannerSpacer = loadedView.FindViewById<View>(Resource.Id.alternate_offer_banner_spacer);
            swipeRefresh = loadedView.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            // Pull-to-refresh is turned off, so the control never starts a refresh itself; only
            // OnUiThreadUpdateLoadingUi sets its Refreshing flag.
            swipeRefresh.Enabled = false;
            CyleRa.Mobile.AppStyle.Droid.SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            recyclerView = loadedView.FindViewById<RecyclerView>(Resource.Id.list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(adapter);
            continueToCheckoutAction = loadedView.FindViewById<TextView>(Resource.Id.primary_action);
            continueToCheckoutAction.Text = TeeTimeCheckoutFlowResource.ContinueToCheckoutAction;
            bookingGrantTotal = loadedView.FindViewById<TextView>(Resource.Id.booking_grand_total);
            return loadedView;
        }

        protected override View GetContinueToCheckoutAction() => continueToCheckoutAction;
        protected override void UpdateAlternateTeeTimeUi() => UpdateAlternateTeeTimeUi(alternateOfferBanner, alternateOfferBannerSpacer);

        protected override void RefreshViewAdapterSafely() => RefreshViewAdapterSafely(recyclerView);

        protected override void OnUiThreadUpdateLoadingUi(bool isLoading)
        {
            base.OnUiThreadUpdateLoadingUi(isLoading);
            // The posted callback ignores isLoading and asks the manager when it runs, so a state
            // change between the call and the post shows the current state on both the spinner and
            // the view blocker.
            swipeRefresh.Post(() =>
            {
                var actuallyLoading = GetTeeTimeDetailManager().IsLoading();
                swipeRefresh.Refreshing = actuallyLoading;
                UIUtil.AnimateViewBlocker(Activity, View, Resource.Id.viewBlocker, actuallyLoading);
            });

            var invoice = CheckoutData.TeeTimeInvoice;
            // The null-conditional chain gives a null total or currency when there is no invoice
            // or any link is missing, and both are passed on as they are.
            var total = invoice?.TotalDue?.Summary?.Total;
            var currencyCode = invoice?.CurrencyCode;

            bookingGrantTotal.Text = TeeTimeCheckoutFlowResource.GetBookingButtonGrandTotal(currencyCode, total);
        }
    }

    class FabShowHideScrollListener : RecyclerView.OnScrollListener
    {

        public readonly FloatingActionButton Fab;

        public FabShowHideScrollListener(RecyclerView recyclerView, FloatingActionButton fab)
        {
            // Registering in the constructor means that creating the listener is enough to attach
            // it; no other call is needed.
            recyclerView.AddOnScrollListener(this);
            Fab = fab;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);
            // When dy is positive the list content moves up, so the button hides; when it is
            // negative the button shows; when dy is 0 nothing changes.
            if (dy > 0)
            {
                Fab.Hide();
            }
            else if(dy < 0)
            {
                Fab.Show();
            }
        }
    }
}
