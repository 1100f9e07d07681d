/*
 * Builds the tee-time checkout screen: a list of checkout rows, a loading indicator, an
 * alternate-offer banner, a policy agreement switch, a purchase button and a grand-total label.
 * The base class drives the screen through overrides that hand it these views and the policy
 * state. The list is backed by the adapter passed to CreateRootView. Each full refresh also
 * rewrites the grand-total text from that adapter's invoice.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Mobile.AppStyle.Droid;
using Android.Widget;
using CyleRa.Checkout.Droid.Util;

namespace CyleRa.Checkout.Droid.TeeTimeCheckoutView
{
    public abstract class TeeTimeCheckoutUiFragment : BaseTeeTimeCheckoutFragment
    {
        protected TextView alternateOfferBanner;
        protected View alternateOfferBannerSpacer;
        protected SwipeRefreshLayout swipeRefresh;
        protected RecyclerView recyclerView;
        protected Switch policyAgreementSwitch;
        protected TextView policyTextView;
        protected TextView purchaseCheckoutAction;
        protected TextView bookingGrantTotal;

        /// <summary>
        /// Every other override here reads the fields assigned in this method, so they all depend
        /// on CreateRootView having run first.
        /// </summary>
        protected override View CreateRootView(TeeTimeCheckoutViewAdapter adapter, LayoutInflater inflater, ViewGroup container)
        {
            var layout = Resource.Layout.fragment_tee_time_checkout_plus_alternate_banner;

            var rootView = inflater.Inflate(layout, container, false);
            alternateOfferBanner = rootView.FindViewById<TextView>(Resource.Id.alternate_offer_banner);
            alternateOfferBannerSpacer = rootView.FindViewById<View>(Resource.Id.alternate_offer_banner_spacer);
            swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            // The gesture is disabled because this layout only shows loading, driven from
            // OnUiThreadUpdateLoadingUi.
            swipeRefresh.Enabled = false;
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            recyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(adapter);
            purchaseCheckoutAction = rootView.FindViewById<TextView>(Resource.Id.primary_action);
            bookingGrantTotal = rootView.FindViewById<TextView>(Resource.Id.booking_grand_total);
            policyTextView = rootView.FindViewById<TextView>(Resource.Id.tee_time_agreement_label);
            policyAgreementSwitch = rootView.FindViewById<Switch>(Resource.Id.tee_time_agreement_switch);

            return rootView;
        }

        protected override TextView GetPoliciesAgreementTextView()
        {
            return PolicyTextView;
        }

        protected override View GetCvvInputView()
        {
            return viewAdapter?.cvvViewHolder?.ItemView;
        }

        protected override TextView GetCheckoutPurchaseAction()
        {
            return PrimaryAction;
        }

        /// <summary>
        /// A CvvPosition of -1 means the adapter has no CVV row, so the list scrolls to the
        /// second-to-last item instead. With 10 items, that is position 8.
        /// </summary>
        protected override void ScrollToCvv()
        {
            if (viewAdapter.CvvPosition != -1)
            {
                recyclerView.GetLayoutManager().ScrollToPosition(viewAdapter.CvvPosition);
            }
            else
            {
                recyclerView.GetLayoutManager().ScrollToPosition(recyclerView.GetAdapter().ItemCount - 2);
            }
        }

        protected override bool GetPolicyAgreement()
        {
            return policyAgreementSwitch.Checked;
        }

        protected TextView PolicyTextView => policyTextView;

        protected TextView PrimaryAction => purchaseCheckoutAction;

        protected override void UpdateAlternateTeeTimeUi() => UpdateAlternateTeeTimeUi(alternateOfferBanner, alternateOfferBannerSpacer);

        /// <summary>
        /// After the list refresh, the total label is rebuilt. With no adapter, both the total and
        /// the currency are null when passed to the resource formatter.
        /// </summary>
        protected override void RefreshViewAdapterSafely()
        {
            RefreshViewAdapterSafely(recyclerView);
            var grandTotal = viewAdapter?.InvoiceBill?.GrandTotal;
            var currencyCode = viewAdapter?.CurrencyCode;
            bookingGrantTotal.Text = TeeTimeCheckoutFlowResource.GetBookingButtonGrandTotal(currencyCode, grandTotal);
        }

        protected override void RefresInvoiceDetails(int pos) => RefreshViewAdapterSafelyRow(recyclerView, pos);

        /// <summary>
        /// The work is posted to swipeRefresh, so IsLoading is read when the post runs rather than
        /// when it was queued. The same flag drives both the spinner and the view blocker, so they
        /// always agree.
        /// </summary>
        protected override void OnUiThreadUpdateLoadingUi()
        {
            base.OnUiThreadUpdateLoadingUi();

            swipeRefresh.Post(() =>
            {
                var isLoading = IsLoading;

                swipeRefresh.Refreshing = isLoading;
                UIUtil.AnimateViewBlocker(Activity, View, Resource.Id.viewBlocker, isLoading);
            });
        }
    }
}
