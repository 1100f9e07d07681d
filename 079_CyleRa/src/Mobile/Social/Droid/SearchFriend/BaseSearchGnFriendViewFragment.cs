/*
 * Drives a find-friends tab whose single RecyclerView shows either friend suggestions or search
 * results, depending on which of two adapters is attached. Typing in the search bar runs a search
 * on the search view model. Results come back through OnSearchQueryResponse, which attaches the
 * results adapter, while OnSearchCleared and OnResult put the suggestions adapter back. The
 * attached adapter is the shared mode flag that OnResume, OnError, OnResult and swipe handling all
 * check. View models are built in OnCreate before OnCreateView builds the adapters, because the
 * results adapter needs the search page size.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Social.Model;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.Base;
using CyleRa.Social.ViewModels.SearchFriend;
using CyleRa.Social.ViewModels.Utils;
using System;
using Android.Text;
using Android.Views.InputMethods;
using CyleRa.Social.ViewModels.FriendSuggestions;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
    public abstract class BaseSearchGnFriendViewFragment : BaseSearchFriendTabViewFragment, ISearchGnFriendViewManager, IFriendSuggestionsViewManager, ISwipeControllerActions
    {
        protected SearchGnFriendViewModel viewModel;
        protected FriendSuggestionsViewModel friendSuggestionsViewModel;
        protected EditText searchBar;
        protected RecyclerView recyclerView;
        protected LinearLayoutManager layoutManager;
        protected GnFriendAdapter gnFriendAdapter;
        protected FriendsSuggestionAdapter friendsSuggestionAdapter;

        protected SwipeController swipeController;
        protected ItemTouchHelper itemTouchHelper;

        public abstract ISearchGnFriendServiceProvider ServiceProvider { get; }

        public abstract IFriendSuggestionsServiceProvider FriendSuggestionsServiceProvider { get; }

        public abstract void OnItemSelected(ProfileDetails profileSummary);

        public override int Index => 0;

        public override string TabTitle => CommonText.FindFriendTab1;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The view models must exist before OnCreateView, since SetupRecyclerview reads
            // viewModel.ResultsPerPage and both adapters' callbacks use the view models.
            SetupViewmodel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_search_gn_friend_view, container, false);

            SetupSearchBar(view);
            SetupRecyclerview(view);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // The attached adapter tells which list is on screen, so only that list is reloaded
            // when the tab comes back.
            var adapter = recyclerView.GetAdapter();
            if (adapter is FriendsSuggestionAdapter)
            {
                friendSuggestionsViewModel.LoadFriendSuggestions(false);
            }
            else if (adapter is GnFriendAdapter)
            {
                viewModel.PerformSearch(searchBar.Text, false, false);
            }
        }

        protected virtual void SetupRecyclerview(View view)
        {
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);

            layoutManager = new LinearLayoutManager(Activity.ApplicationContext);

            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());
            // Any touch on the list hides the keyboard. Setting Handled to false still lets the
            // list scroll and its rows receive the touch.
            recyclerView.Touch += (sender, e) =>
            {
                //hide keyboard 
                HideKeyboard();

                //allow chain interaction
                e.Handled = false;
            };

            // The adapter compares each response's item count with this page size to choose
            // between a load-more row and an invite row.
            gnFriendAdapter = new GnFriendAdapter(viewModel.ResultsPerPage);
            friendsSuggestionAdapter = new FriendsSuggestionAdapter();

            gnFriendAdapter.LoadMore += OnLoadMoreResults;
            gnFriendAdapter.InviteNow += OnInviteNow;

            // Suggestions show first. The results adapter is attached only once a search response
            // arrives.
            recyclerView.SetAdapter(friendsSuggestionAdapter);

            swipeController = new SwipeController();
            swipeController.Initialize(this);
            // Attaching the helper is what enables swipe-to-dismiss. SwipeController reports
            // swipes back through OnRecyclerViewSwipedAction.
            itemTouchHelper = new ItemTouchHelper(swipeController);
            itemTouchHelper.AttachToRecyclerView(recyclerView);
        }

        protected virtual void OnImageNeeded(object sender, ImageCellEventArgs e)
        {
            viewModel.GetImage(e.FileName, e.CancellationToken, e.OnCompleted, e.OnError);
        }

        protected virtual void OnLoadMoreResults(object sender, string query)
        {
            viewModel.PerformSearch(query, true, true);
        }

        protected virtual void SetupViewmodel()
        {
            viewModel = new SearchGnFriendViewModel(this, ServiceProvider, 10);
            viewModel.Initialize();

            friendSuggestionsViewModel = new FriendSuggestionsViewModel(this, FriendSuggestionsServiceProvider, 25);
            friendSuggestionsViewModel.Initialize();
        }

        protected virtual void SetupSearchBar(View view)
        {
            searchBar = view.FindViewById<EditText>(Resource.Id.searchBar);
            searchBar.Hint = CommonText.FindFriendGnPlaceholder;
            searchBar.TextChanged += OnSearchBarTextChanged;

            searchBar.Touch += OnTouchSearchBar;
        }

        protected virtual void OnTouchSearchBar(object sender, View.TouchEventArgs e)
        {
            // Index 2 of GetCompoundDrawables is the right-hand drawable, which is where
            // OnSearchBarTextChanged places the close icon.
            var drawableClicked = 2;

            if (e.Event.Action == MotionEventActions.Up)
            {
                if (searchBar.GetCompoundDrawables()[drawableClicked] != null)
                {
                    // The hit area is a strip at the right end as wide as the icon. For example,
                    // with Right at 1000 and a 48 px icon, a release at RawX 952 or more clears
                    // the text.
                    if (e.Event.RawX >= (searchBar.Right - searchBar.GetCompoundDrawables()[drawableClicked].Bounds.Width()))
                    {
                        // Clearing the text raises TextChanged, which runs the search again with
                        // an empty query and removes the close icon.
                        searchBar.Text = "";
                        HideKeyboard();
                        // Returning here skips forwarding the event to the EditText, so the clear
                        // tap is not also handled as a normal touch.
                        return;
                    }
                }
            }

            (sender as EditText).OnTouchEvent(e.Event);
        }

        protected virtual void OnSearchBarTextChanged(object sender, EventArgs e)
        {
            // This runs on every text change, including the programmatic clear in
            // OnTouchSearchBar.
            viewModel.PerformSearch(searchBar.Text, false, true);

            // The close icon appears only for non-blank text. OnTouchSearchBar checks for this
            // icon before treating a tap as a clear.
            if (!string.IsNullOrWhiteSpace(searchBar.Text))
            {
                searchBar.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.ic_search_black_24dp, 0, Resource.Drawable.ic_close, 0);
            }
            else
            {
                searchBar.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.ic_search_black_24dp, 0, 0, 0);
            }
        }

        public virtual void OnSearchQueryResponse(string query, IList<SearchItem> items, bool append)
        {
            gnFriendAdapter.SetItems(query, items, append);

            // An appended page swaps in the same adapter without recycling the existing rows, so
            // the list keeps its place. A new query attaches the adapter afresh and refreshes it.
            if (append)
            {
                recyclerView.SwapAdapter(gnFriendAdapter, false);
            }
            else
            {
                recyclerView.SetAdapter(gnFriendAdapter);
                RefreshViewAdapterSafely(recyclerView);
            }
        }

        /// <summary>
        /// Empties the results, returns to the suggestions list and reloads it.
        /// </summary>
        public virtual void OnSearchCleared()
        {
            gnFriendAdapter.ClearData();
            recyclerView.SetAdapter(friendsSuggestionAdapter);
            RefreshViewAdapterSafely(recyclerView);

            friendSuggestionsViewModel.LoadFriendSuggestions(false);
        }

        public virtual void IsBusy(object sender, bool isBusy)
        {
        }

        public override void InvokeActionOnMainThread(Action action)
        {
            // Activity is null once the fragment is detached, and any action arriving then is
            // dropped.
            var activity = Activity;
            if (activity != null)
            {
                ActivityUtil.RunActionOnUiThread(activity, action);
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Unsubscribe expects SetupRecyclerview to have run, because gnFriendAdapter is
            // created there.
            Unsubscribe();
        }

        public override void Unsubscribe()
        {
            gnFriendAdapter.LoadMore -= OnLoadMoreResults;
            gnFriendAdapter.InviteNow -= OnInviteNow;

            viewModel.Dispose();
            friendSuggestionsViewModel.Dispose();
        }

        protected virtual void OnInviteNow(object sender, EventArgs e)
        {
            // Opens a system chooser with a plain-text invitation. It is raised when an invite row
            // in the results list is tapped.
            var sendIntent = new Android.Content.Intent();
            sendIntent.SetAction(Android.Content.Intent.ActionSend);
            sendIntent.PutExtra(Android.Content.Intent.ExtraText, CommonText.JoinGnSms);
            sendIntent.SetType("text/plain");
            Android.Content.Intent shareIntent = Android.Content.Intent.CreateChooser(sendIntent, "Share via");
            shareIntent.AddFlags(Android.Content.ActivityFlags.NewTask);
            StartActivity(shareIntent);
        }

        public void OnError(object sender, string message)
        {
            // An error is shown only if it comes from the list now on screen. Suggestion errors
            // show while suggestions are displayed, and any other sender's errors show while
            // results are displayed. All other errors are dropped.
            var isFriendSuggestion = sender is FriendSuggestionsViewModel;
            var isFriendSuggestionView = recyclerView.GetAdapter() is FriendsSuggestionAdapter;

            if (isFriendSuggestionView == isFriendSuggestion)
            {
                ShowAcknowledgeDialog(message);
            }
        }

        /// <summary>
        /// Switches the view to suggestions unless search results are already on screen.
        /// </summary>
        public void OnResult(IList<SearchItem> list, bool loadingMore)
        {
            // Items are stored even while results are showing, so they are ready when
            // OnSearchCleared switches back.
            friendsSuggestionAdapter.SetItems(list);
            if (recyclerView.GetAdapter() is GnFriendAdapter)
            {
                return;
            }
            recyclerView.SetAdapter(friendsSuggestionAdapter);
            RefreshViewAdapterSafely(recyclerView);
        }

        public void OnUserNotAuthenticatedError()
        {
            ShowErrorDialog(new Exception("User not authenticated"));
        }

        public void OnDeleteSuggestion(long profileId)
        {
            friendSuggestionsViewModel.DeleteSuggestedFriend(profileId);
        }

        public void OnRecyclerViewSwipedAction(RecyclerView.ViewHolder viewHolder)
        {
            if (recyclerView.GetAdapter() is FriendsSuggestionAdapter adapter)
            {
                var searchItemViewHolder = viewHolder as SearchGnProfileSummaryViewHolder;

                // The +1 accounts for the header panel at position 0. For example, the item at
                // list index 2 sits at adapter position 3.
                var deletedPosition = adapter.Items.IndexOf(searchItemViewHolder.Item) + 1;

                // The item is removed locally first so the row disappears immediately, before the
                // view model deletes the suggestion.
                adapter.Items.Remove(searchItemViewHolder.Item);

                adapter.NotifyItemRemoved(deletedPosition);
                // Rebinds the rows from the removed position onward so their positions stay
                // current.
                adapter.NotifyItemRangeChanged(deletedPosition, adapter.ItemCount);

                friendSuggestionsViewModel.DeleteSuggestedFriend(searchItemViewHolder.Item.ProfileDetails.ProfileId);
            }
        }
    }
}
