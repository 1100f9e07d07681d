/*
 * Shows a search screen for picking a golf partner. Text typed into the field becomes the view
 * model's search term, and the view model's results feed the list adapter. Choosing a result
 * copies it into the partner object supplied at creation, goes back, and then calls the selection
 * callback. The fragment is also the view manager the view model calls back on:
 * OnSearchResultsChanged refreshes the list, and IsBusy drives the spinner and a view blocker. The
 * view model is built and subscribed in OnCreate, before OnCreateView hands it to the adapter, and
 * it is unsubscribed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Business;
using CyleRa.Business.Common;
using CyleRa.Business.PartnerBooking;
using CyleRa.Business.Resources;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Service.Model;
using CyleRa.Droid.Base;
using CyleRa.Droid.CheckoutFlow.ViewHolders;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.Droid.Util;

namespace CyleRa.Droid.CheckoutFlow
{
    public class PlayerPartnerSearchFragment : BaseFragment, IPlayerPartnerSearchViewManager
    {
        public int FacilityId { get; private set; }
        public GolfPartner PlayerPartner { get; private set; }
        public IEnumerable<string> EmailFilters { get; private set; }
        public EditText SearchField { get; private set; }
        public RecyclerView SearchRecyclerView { get; private set; }
        public SwipeRefreshLayout SwipeRefresh { get; private set; }
        public EventHandler OnPlayerPartnerSelectedEvent { get; private set; }
        public Action SearchItemSelected { get; private set; }

        private PlayerPartnerSearchViewModel viewModel;
        private PlayerPartnerSearchAdapter adapter;

        public static PlayerPartnerSearchFragment NewInstance(
            int facilityId,
            GolfPartner playerPartner,
            IEnumerable<string> emailFilters,
            Action searchItemSelected)
        {
            // The creation values are set as properties rather than stored in a bundle, and
            // OnCreate reads them to build the view model.
            return new PlayerPartnerSearchFragment
            {
                FacilityId = facilityId,
                PlayerPartner = playerPartner,
                EmailFilters = emailFilters,
                SearchItemSelected = searchItemSelected
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The view model has to exist here, because OnCreateView builds the adapter around it
            // and the adapter reads its SearchItems.
            viewModel = new PlayerPartnerSearchViewModel(
                FacilityId,
                this,
                Locator.Get<IPartnerBookingService>());

            viewModel.SetFilters(EmailFilters);
            viewModel.Subscribe();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.players_search_layout, container, false);
            var actionBar = (Activity as TeeTimeCheckoutFlowActivity)?.SupportActionBar;
            if (actionBar != null)
            {
                actionBar.Title = CourseAppsResources.PartnerBookingSearchTitle;
            }

            SwipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeContainer);
            // Pull-to-refresh is switched off, so the layout serves only as the busy spinner that
            // IsBusy turns on and off.
            SwipeRefresh.Enabled = false;
            SwipeRefreshUtil.SetSwipeRefreshColors.Invoke(SwipeRefresh);

            SearchField = view.FindViewById<EditText>(Resource.Id.search_editText);
            // Every text change, each keystroke included, sets SearchTerm on the view model.
            SearchField.TextChanged += SearchField_TextChanged;
            SearchField.RequestFocus();

            SearchRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.search_recyclerview);
            adapter = new PlayerPartnerSearchAdapter(viewModel)
            {
                SearchItemSelected = DidSelectSearchItem
            };
            SearchRecyclerView.SetAdapter(adapter);
            SearchRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            SearchRecyclerView.AddItemDecoration(new DividerItemDecoration(Context, DividerItemDecoration.Vertical));
            SearchRecyclerView.AddOnScrollListener(HideKeyboardScrollListener.NewInstance(Activity));

            return view;
        }

        public void DidSelectSearchItem(GolfPartner searchItem)
        {
            // Copy fills the partner object that was passed in, so whoever holds that object sees
            // the choice. A null partner skips the copy, but the fragment still goes back and
            // calls the callback.
            PlayerPartner?.Copy(searchItem);
            // The fragment navigates back first, and the selection callback runs after that.
            Activity.OnBackPressed();
            SearchItemSelected?.Invoke();
        }

        private void SearchField_TextChanged(object sender, TextChangedEventArgs e)
        {
            viewModel.SearchTerm = SearchField.Text;
        }

        public void OnSearchResultsChanged()
        {
            adapter.NotifyDataSetChanged();
        }

        public override void IsBusy(bool busy)
        {
            // The work is moved to the UI thread and then queued on the SwipeRefresh view, so the
            // view model can report busy state without touching views directly.
            ExecuteActionOnUiThread(() =>
            {
                SwipeRefresh.Post(
                    () =>
                    {
                        SwipeRefresh.Refreshing = busy;
                        // A true value shows the blocker and a false value hides it, in step with
                        // the spinner.
                        Activity.AnimateViewBlocker(View, Resource.Id.unable_to_find_partner_viewblocker, busy);
                    });
            });
        }

        public override void OnDestroy()
        {
            // Unsubscribing first stops the view model from calling back into this fragment as it
            // is destroyed.
            viewModel.Unsubscribe();
            base.OnDestroy();
        }
    }
}
