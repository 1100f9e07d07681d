/*
 * Binds the view model's challenge list to a RecyclerView, one review_round_wager_item row per
 * challenge. ItemCount and OnBindViewHolder read ViewModel.Challenges on each call, and each row
 * is filled by ReviewChallengesViewHolder.SetUi.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using System;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.AmazingViews.Droid;
using View = Android.Views.View;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public class ReviewChallengesAdapter : RecyclerView.Adapter
    {
        protected QuickRoundJoinViewModel ViewModel { get; set; }

        public ReviewChallengesAdapter(QuickRoundJoinViewModel viewModel)
        {
            // A null view model is rejected at construction, so ItemCount can read ViewModel
            // without a check.
            ViewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        }

        public override int ItemCount => ViewModel.Challenges.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            SideGameChallenge item = ViewModel.Challenges[position];
            (holder as ReviewChallengesViewHolder)?.SetUi(item);
        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            ReviewChallengesViewHolder viewHolder = new ReviewChallengesViewHolder(view);
            return viewHolder;
        }
        
        /// <summary>
        /// The layout resource ID doubles as the view type, so OnCreateViewHolder inflates viewType
        /// directly and every row uses the same layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return Resource.Layout.review_round_wager_item;
        }
    }

}
