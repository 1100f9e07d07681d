/*
 * Shows one card per player card in the view model. Every position reports FeatureCardListView as
 * its view type, and OnCreateViewHolder inflates that type value directly as a layout. On bind,
 * the adapter inflates a player row ranked position+1 and then one stage row for each game stage
 * the player won. It hands the whole list to the card holder's AddSubViews.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters.SideGames
{
    using Android.Views;
    using AndroidX.RecyclerView.Widget;
    using CyleRa.Compete.CoursePlay.ViewModels;
    using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.SideGames;
    using CyleRa.Compete.Droid.Util;
    using System.Collections.Generic;
    using R = Resource;

    public class GamesFinalResultsAdapter : RecyclerView.Adapter
    {
        protected virtual GamesFinalResultsViewModel ViewModel { get; set; }

        /// <summary>
        /// Read live from the view model's list, so changes there need a notify call to show up.
        /// </summary>
        public override int ItemCount => this.ViewModel.PlayerCards.Count;

        public GamesFinalResultsAdapter(GamesFinalResultsViewModel viewModel)
        {
            this.ViewModel = viewModel;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Relies on OnCreateViewHolder, which only builds CardViewHolder instances.
            var cardViewHolder = holder as Views.CardViewHolder;
            var viewList = new List<View>();

            var playerCard = this.ViewModel.PlayerCards[position];
            // Inflated with no parent so the row can be added to the card by AddSubViews.
            var view = LayoutInflater
                .From(cardViewHolder.ItemView.Context)
                .Inflate(R.Layout.FeatureSideGamesFinalResultsPlayerItem, null, false);
            var withScoreViewHolder = new GamesFinalResultsPlayerViewHolder(view);

            // Rank is 1-based: position 0 shows as 1 and position 2 as 3.
            withScoreViewHolder.SetUI(playerCard, position + 1);

            viewList.Add(withScoreViewHolder.ItemView);

            // When GameStagesWon is empty, the card holds only the player row.
            for (int i = 0; i < playerCard.GameStagesWon.Count; i++)
            {   
                var game = playerCard.GameStagesWon[i];

                // New stage views are inflated on every bind; none are reused from earlier binds.
                var stageView = LayoutInflater.From(cardViewHolder.ItemView.Context).Inflate(R.Layout.FeatureSideGamesFinalResultsStageItem, null, false);
                var stageHolder = new GamesFinalResultsStageViewHolder(stageView);
                // The player card's ShowEarnings setting applies to each of that player's stage
                // rows.
                stageHolder.SetUI(game, playerCard.ShowEarnings);

                viewList.Add(stageHolder.ItemView);
            }

            cardViewHolder.AddSubViews(viewList);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater
                .From(parent.Context)
                .Inflate(viewType, parent, false);
            var holder = new Views.CardViewHolder(view);
            
            return holder;
        }

        /// <summary>
        /// The view type is the layout resource id itself, so one constant covers all positions.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return R.Layout.FeatureCardListView;
        }
    }
}
