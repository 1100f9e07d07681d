/*
 * Lists the scoring user followed by every friend in play and lets each row be tapped to toggle
 * that golfer's membership in team 1. Membership lives in RoundSetupManager.Team1UserIds, which
 * taps modify in place. Each bound row reads its selected state back from that list.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.EventArguments;
using CyleRa.CoursePlay.Service.RoundSetup;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class SetTeamsAdapter : RecyclerView.Adapter
    {
        protected readonly RoundSetupManager RoundSetupManager;

        protected virtual IList<Friend> FriendsInPlay => RoundSetupManager.FriendsInPlay;
        protected int FriendsInPlayCount => FriendsInPlay?.Count ?? 0;
        /// <summary>
        /// Falls back to 0 when the scoring user has no id; UpdateSelectUi never marks id 0 as
        /// selected.
        /// </summary>
        protected virtual int ScoringUserId => RoundSetupManager.ScoringUser.Id ?? 0;

        public SetTeamsAdapter(RoundSetupManager roundSetupManager)
        {
            RoundSetupManager = roundSetupManager;
        }

        protected virtual void OnGolferSelect(object sender, FriendEventArgs args)
        {
            // Row 0 binds a null Friend, so a null friend identifies the scoring user.
            var userId = (args.Friend == null) ? ScoringUserId : args.Friend.Id;
            var userIds = RoundSetupManager.Team1UserIds;
            // Toggles membership: an id already in team 1 is removed, otherwise added; only the
            // tapped row is restyled.
            if (userIds.Contains(userId))
            {
                userIds.Remove(userId);
            }
            else
            {
                userIds.Add(userId);
            }
            UpdateSelectUi(sender as GolferSummaryViewHolder, userId);
        }

        #region Overriden Methods

        /// <summary>
        /// One extra row for the scoring user; with 3 friends there are 4 rows.
        /// </summary>
        public override int ItemCount => 1 + FriendsInPlayCount;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_golfer_summary_course_play, parent, false);
            var holder = new GolferSummaryViewHolder(itemView, null);
            // Subscribed once per created holder; recycled holders keep the same handler across
            // binds.
            holder.OnGolferSelectEvent += OnGolferSelect;
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var golferHolder = holder as GolferSummaryViewHolder;
            Friend friend = null;
            string name = "";
            double? handicap = default(double?);
            int id = 0;

            if (position == 0)
            {
                name = RoundSetupManager.CyleRaUser.FirstName;
                handicap = RoundSetupManager.ScoringUser.Handicap;
                id = ScoringUserId;
            }
            else
            {
                // Friends are shifted by one row; position 2 shows FriendsInPlay[1].
                friend = FriendsInPlay[position - 1];
                name = friend.Name;
                handicap = friend.Handicap;
                id = friend.Id;
            }

            golferHolder.Friend = friend;
            golferHolder.GolferName = name;
            golferHolder.GolferHandicap = CoursePlayModuleResource.HandicapLabel(handicap);

            UpdateSelectUi(golferHolder, id);
        }

        protected virtual void UpdateSelectUi(GolferSummaryViewHolder holder, int userId)
        {
            // Ids of zero or below always show as unselected, even when present in the team list.
            holder.IsSelected = (userId > 0 && RoundSetupManager.Team1UserIds.Contains(userId));
        }
        #endregion
    }
}
