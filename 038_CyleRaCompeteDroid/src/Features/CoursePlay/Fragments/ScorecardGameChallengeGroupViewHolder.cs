/*
 * Row for one leaderboard group, holding its own horizontal RecyclerView of game items. The nested
 * list's layout manager, animator and spacing decoration are set once in the constructor. SetUi
 * swaps in a new inner adapter for the group each time the row is bound.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using FFImageLoading;
using FFImageLoading.Transformations;

using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Common.Views;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class ScorecardGameChallengeGroupViewHolder : RecyclerView.ViewHolder
    {
        protected RecyclerView recyclerView;

        protected ScorecardGameChallengeAdapter adapter;

        public ScorecardGameChallengeGroupViewHolder(View itemView) : base(itemView)
        {
            recyclerView = itemView.FindViewById<RecyclerView>(Resource.Id.ActionList);
            var layoutManager = new LinearLayoutManager(ItemView.Context, LinearLayoutManager.Horizontal, false);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());
            // Added in the constructor only, so recycled rows never stack duplicate decorations.
            var itemDecoration = new XSpacingItemDecoration(20, true, true);
            recyclerView.AddItemDecoration(itemDecoration);
        }

        public void SetUi(GameLeaderBoardsGroup item)
        {
            // A new adapter for each bind means a recycled row never shows the previous group's
            // items.
            adapter = new ScorecardGameChallengeAdapter(item.Items);
            recyclerView.SetAdapter(adapter);

        }
    }
}
