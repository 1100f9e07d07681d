/*
 * Outer adapter for the leaderboard screen: one row per side-game group in the view model's
 * SideGameItems, each bound by ScorecardGameChallengeGroupViewHolder. It reads the list from the
 * view model on every call instead of keeping its own, so a refresh picks up the current items.
 */
using System;

using AndroidX.RecyclerView.Widget;
using Android.Views;

using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewModels;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class ScorecardGameChallengeGroupAdapter : RecyclerView.Adapter
    {
        public GamesLeaderboardViewModel ViewModel { get; }

        public ScorecardGameChallengeGroupAdapter(GamesLeaderboardViewModel viewModel)
        {
            // A null view model fails here, at construction, rather than at the first count.
            ViewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        }

        /// <summary>
        /// A null SideGameItems is shown as an empty list.
        /// </summary>
        public override int ItemCount => ViewModel.SideGameItems?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = ViewModel.SideGameItems[position];
            var viewHolder = holder as ScorecardGameChallengeGroupViewHolder;
            viewHolder.SetUi(item);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context)
                                     .Inflate(viewType, parent, false);
            return new ScorecardGameChallengeGroupViewHolder(view);
        }

        /// <summary>
        /// Returns the layout id, which OnCreateViewHolder inflates as the group row.
        /// </summary>
        public override int GetItemViewType(int position) => Resource.Layout.game_scorecard_leaderboard_list_item;

    }
}
