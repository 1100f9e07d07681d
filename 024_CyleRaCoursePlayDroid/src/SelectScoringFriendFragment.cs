/*
 * Base fragment for choosing golfers from the scoring-friend list kept in ScoringFriendService's
 * manage-golfers cache, with edit, delete and add actions on each row. Between OnStart and OnStop
 * it is registered as the service's presenter. Each service callback hops to the UI thread and
 * re-syncs the list and loading spinner. Deletion starts in the adapter, which removes the friend
 * locally and refreshes. The fragment then raises DeleteScoringFriendEvent with the friend's Id.
 * Subclasses decide how selection toggles, which golfers count as in play, and which fragment
 * edits a golfer.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.ScoringFriend;
using CyleRa.CoursePlay.Service.EventArguments;
using Cylera.Mobile.Services.Common.EventArguments;
using Cylera.Mobile.Services.Common.Droid.Util;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.Fragment.App;
using AndroidX.Core.Content;
using AndroidX.Core.App;
using Android.Content.PM;

namespace CyleRa.CoursePlay.Droid
{
	public abstract class SelectScoringFriendFragment : BaseCoursePlayModuleFragment, IEditScoringFriendPresenter
	{
		protected SwipeRefreshLayout SwipeRefresh;
		protected RecyclerView RecyclerView;
		protected TextView SelectAction;
        protected internal abstract ScoringFriendService ScoringFriendService { get; }
		protected SelectScoringFriendViewAdapter viewAdapter;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.fragment_select_scoring_friend, container, false);
			SwipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
			RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.list);
			SelectAction = view.FindViewById<TextView>(Resource.Id.select_golfers);

			SelectAction.Text = EditGolferResource.SelectAction;
			// The select_golfers view must actually be a Button, or this cast throws
			// InvalidCastException.
			ButtonStyles.SetPrimaryStyle((Button)SelectAction);

			SwipeRefreshUtil.SetSwipeRefreshColors(SwipeRefresh);
			// Swipe gestures are disabled; the layout is used only as a loading indicator driven
			// by the service.
			SwipeRefresh.Enabled = false;

			RecyclerView.SetLayoutManager(new LinearLayoutManager(RecyclerView.Context));
			// The adapter survives view recreation, so it is created once and reattached to each
			// new RecyclerView.
			if (viewAdapter == null)
			{
				viewAdapter = GetViewAdapter();
			}
			RecyclerView.SetAdapter(viewAdapter);

			return view;
		}

		public override void OnStart()
		{
			base.OnStart();
			// Registers as presenter before the first UI sync, so service callbacks reach this
			// fragment; OnStop undoes it.
			ScoringFriendService.SetPresenter(this);
			// Paired with the removal in OnStop so each start/stop cycle adds exactly one handler;
			// without it, a second start would pop the back stack twice per click.
			SelectAction.Click += OnSelectGolfers;
			OnUiThreadUpdateUi();
		}

		public override void OnResume()
		{
			base.OnResume();
			BaseCoursePlayModuleActivity.SetScreenTitle(this, EditGolferResource.ManageGolfersScreenTitle);
		}

		public override void OnStop()
		{
			SelectAction.Click -= OnSelectGolfers;
			ScoringFriendService.UnsetPresenter(this);
			base.OnStop();
		}

		protected virtual SelectScoringFriendViewAdapter GetViewAdapter()
		{
			return new SelectScoringFriendViewAdapter(this);
		}

		protected virtual void OnSelectGolfers(object sender, EventArgs args)
		{
			// Selecting just returns to the previous screen; selections have already been applied
			// through ToggleGolferSelect.
			FragmentManager.PopBackStack();
		}

		protected virtual void OnUiThreadUpdateUi()
		{
			// The cache is refreshed first so the list reflects service data before the spinner
			// state is updated.
			OnUiThreadResetCacheUpdateList();
			OnUiThreadUpdateLoadingUi();
		}

		protected virtual void OnUiThreadUpdateLoadingUi()
		{
			// Posted to the view's queue so Refreshing is set after pending layout work.
			SwipeRefresh.Post(() => SwipeRefresh.Refreshing = ScoringFriendService.IsLoading());
		}

		protected internal virtual bool IsGolferInPlay(Friend golfer)
		{
			// By default no golfer shows as selected; subclasses return true for golfers already
			// in the round.
			return false;
		}

		internal abstract void ToggleGolferSelect(Friend friend);

		protected internal virtual void OpenEditGolfer(Friend friend)
		{
            Fragment editGolferFragment = NewEditGolferFragment(friend);
			// Opened in the round-setup flow container; friend is null when the adapter's
			// add-golfer row is used.
			ShowFragment(RoundSetup.BaseRoundSetupActivity.FlowFragmentContainerId, editGolferFragment);
		}
        protected abstract Fragment NewEditGolferFragment(Friend friend);

		#region Delete Friend
		public event EventHandler<IntEventArgs> DeleteScoringFriendEvent;

		#region From EditScoringFriendsView

		public void UpdateLoadingUi()
		{
			RunActionOnUiThread(OnUiThreadUpdateLoadingUi);
		}

		public void OnDeleteScoringFriendsComplete()
		{
			RunActionOnUiThread(OnUiThreadOnDeleteScoringFriendsComplete);
		}

		public virtual void OnDeleteScoringFriendException(Exception e)
		{
			RunActionOnUiThread(() => ShowErrorDialog(e));
		}

		public virtual void OnAddUpdateScoringFriendResult(Friend friend)
		{
			RunActionOnUiThread(OnUiThreadUpdateUi);
		}

		public virtual void OnAddUpdateScoringFriendException(Exception e)
		{
			// A failed add or update only re-syncs the list; no error is shown here.
			RunActionOnUiThread(OnUiThreadUpdateUi);
		}

		public event EventHandler<FriendEventArgs> AddUpdateFriendEvent;

		public virtual void OnInvalidInput(EditGolferInputField errorField, string errorMessage)
		{
		}
		#endregion From EditScoringFriendsView

		protected virtual void OnUiThreadOnDeleteScoringFriendsComplete()
		{
			OnUiThreadUpdateUi();
		}

		protected virtual void OnUiThreadResetCacheUpdateList()
		{
			// The list is redrawn only when SetManageGolfersCache reports true.
			if (ScoringFriendService.SetManageGolfersCache())
			{
				RefreshRecyclerView();
			}
		}

		protected internal void RefreshRecyclerView()
		{
			RefreshViewAdapterSafely(RecyclerView);
		}

		protected internal virtual void DeleteFriend(Friend friend)
		{
			// Raised with a null sender and only the friend's Id; the friend was already removed
			// from the list by the adapter.
			DeleteScoringFriendEvent?.Invoke(null, new IntEventArgs(friend.Id));
		}
		#endregion Delete Friend

	}
}
