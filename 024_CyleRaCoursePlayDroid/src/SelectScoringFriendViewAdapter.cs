/*
 * Adapter that shows one row per friend in the service's manage-golfers cache, followed by a
 * single trailing add-golfer row. The cache is read through the fragment on every access, so
 * counts and rows always follow the cache's current contents. Row events are turned into fragment
 * calls: select toggles, edit opens an editor, delete removes locally and notifies, and the action
 * row opens an empty editor.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.CoursePlay.Service.EventArguments;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid
{
	public class SelectScoringFriendViewAdapter : RecyclerView.Adapter
	{
		#region Variables
		readonly SelectScoringFriendFragment Fragment;

		/// <summary>
		/// View type codes returned by GetItemViewType and compared in OnCreateViewHolder and
		/// OnBindViewHolder.
		/// </summary>
		static readonly int GolferType = 0, AddGolferType = 1;

		/// <summary>
		/// Live view of the shared cache list; GolferCount treats a null list as zero golfers.
		/// </summary>
		protected virtual IList<Friend> Friends => Fragment.ScoringFriendService.ManageGolferMemoryCache;

		public virtual int GolferCount => Friends?.Count ?? 0;
		#endregion variables

		#region ctor
		public SelectScoringFriendViewAdapter(SelectScoringFriendFragment fragment)
		{
			Fragment = fragment;
		}
		#endregion ctor

		#region GolferSummaryViewHolder OnClick methods

		protected virtual void OnGolferSelect(object sender, FriendEventArgs args)
		{
			Friend friend = args.Friend;
			Fragment.ToggleGolferSelect(friend);
		}

		protected virtual void EditGolfer(Friend friend)
		{
			Fragment.OpenEditGolfer(friend);
		}

		protected void OnEditGolfer(object sender, FriendEventArgs args)
		{
			EditGolfer(args.Friend);
		}

		protected virtual void OnDeleteGolfer(object sender, FriendEventArgs args)
		{
			Friend friend = args.Friend;
			// Removes from the shared cache before refreshing, so the row disappears at once; only
			// then is the delete event raised for the service.
			Friends.Remove(friend);
			Fragment.RefreshRecyclerView();
			Fragment.DeleteFriend(friend);
		}
		#endregion GolferSummaryViewHolder OnClick methods

		#region RoundSetupActionViewHolder OnClick methods
		protected virtual void OnUserAction(object sender, StringEventArgs args)
		{
			string action = args.Value;
			// Only the add-golfer action is handled, opening the editor with a null friend to mean
			// a new golfer.
			if (action == CoursePlayModuleAction.AddGolferToRound)
			{
				EditGolfer(null);
			}
		}
		#endregion RoundSetupActionViewHolder OnClick methods

		#region RecyclerView.Adapter members
		/// <summary>
		/// One extra item for the trailing action row; with 3 friends there are 4 items, and an
		/// empty or null cache still yields 1.
		/// </summary>
		public override int ItemCount => GolferCount + 1;

		public override int GetItemViewType(int position)
		{
			// Positions past the last golfer map to the action row; with 3 friends, position 3 is
			// the add row.
			if (position >= GolferCount)
			{
				return AddGolferType;
			}
			return GolferType;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			LayoutInflater layoutInflater = LayoutInflater.From(parent.Context);
			if (viewType == GolferType)
			{
				View layout = layoutInflater.Inflate(
					Resource.Layout.item_golfer_summary_course_play_plus_separator,
					parent,
					false);
				GolferSummaryViewHolder golferSummaryViewHolder = new GolferSummaryViewHolder(
					layout,
					null,
					Resource.Menu.course_play_scoring_friend_item);
				// Handlers are attached once when the holder is created, not on bind, so recycled
				// holders never gain duplicate subscriptions.
				golferSummaryViewHolder.OnGolferSelectEvent += OnGolferSelect;
				golferSummaryViewHolder.OnEditGolferEvent += OnEditGolfer;
				golferSummaryViewHolder.OnDeleteGolferEvent += OnDeleteGolfer;
				return golferSummaryViewHolder;
			}
			View actionView = layoutInflater.Inflate(
				Resource.Layout.item_round_setup_action_course_play,
				parent,
				false);
			RoundSetupActionViewHolder roundSetupViewHolder = new RoundSetupActionViewHolder(actionView);
			roundSetupViewHolder.OnActionEvent += OnUserAction;
			return roundSetupViewHolder;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (GetItemViewType(position) == GolferType)
			{
				// Friends
				GolferSummaryViewHolder holderGolfer = holder as GolferSummaryViewHolder;
				// Golfer rows come first, so the adapter position indexes Friends directly.
				Friend friend = Friends[position];
				holderGolfer.Friend = friend;
				holderGolfer.GolferName = friend.Name;
				holderGolfer.GolferHandicap = CoursePlayModuleResource.HandicapLabel(friend.Handicap);
				// Selection state is asked of the fragment on each bind, so a refresh reflects
				// toggles.
				holderGolfer.IsSelected = Fragment.IsGolferInPlay(friend);
				ImageViewStyles.SetAccentStyle(holderGolfer.ItemView.FindViewById<ImageView>(Resource.Id.end_image));
			}
			else
			{
				//add new golfer
				RoundSetupActionViewHolder addHolder = holder as RoundSetupActionViewHolder;
				// This key is what OnUserAction matches to open the new-golfer editor.
				addHolder.ActionKey = CoursePlayModuleAction.AddGolferToRound;
				addHolder.StartText = RoundSetupResource.NewGolfer;
			}
		}
		#endregion RecyclerView.Adapter members
	}
}
