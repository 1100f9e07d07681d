/*
 * Inner list adapter that shows one row per GameLeaderBoardItem of a group and binds each through
 * ScorecardGameChallengeViewHolder. It keeps a reference to the list it is given, so later changes
 * to that list appear on the next count or bind.
 */
using System.Collections.Generic;

using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;

using CyleRa.Compete.CoursePlay.Models;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class ScorecardGameChallengeAdapter : RecyclerView.Adapter
    {
        private List<GameLeaderBoardItem> items;

        public ScorecardGameChallengeAdapter(List<GameLeaderBoardItem> items)
        {
            this.items = items;
        }

        /// <summary>
        /// A null list counts as empty, so no row is ever bound.
        /// </summary>
        public override int ItemCount => items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = items[position];
            var viewHolder = holder as ScorecardGameChallengeViewHolder;
            viewHolder.SetUi(item);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context)
                                     .Inflate(viewType, parent, false);
            return new ScorecardGameChallengeViewHolder(view);
        }

        /// <summary>
        /// The view type is the layout resource id itself, which OnCreateViewHolder inflates
        /// directly; every row uses this one layout.
        /// </summary>
        public override int GetItemViewType(int position) => Resource.Layout.game_scorecard_leaderboard_player_list_item;

    }
}
