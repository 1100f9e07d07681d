/*
 * Builds a results list with a header at position 0 and one card per player after it, so card
 * index = position - 1. Each card's content is built anew on every bind. A player row comes first,
 * then, for finalized cards, a row per challenge, each followed by rows for its stages. The
 * finished list is handed to the card holder. Layout resource ids serve as view types, so the same
 * value picks the layout to inflate and the holder type.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.SideGames;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Confirmation
{
    public class ConfirmationPendingResultsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// One extra item for the header, e.g. 3 player cards give 4 items.
        /// </summary>
        public override int ItemCount => (PlayerCards.Count + 1);

        public IList<PendingResultPlayerCard> PlayerCards { get; set; }

        public int HeaderHeight { get; set; }

        public bool IsPending { get; set; }

        public bool HasNotificationPermission { get; set; }

        public ConfirmationPendingResultsAdapter(
            IList<PendingResultPlayerCard> cardList,
            int headerHeight,
            bool isPending = false,
            bool hasNotificationPermission = false)
        {
            PlayerCards = cardList;
            HeaderHeight = headerHeight;
            IsPending = isPending;
            HasNotificationPermission = hasNotificationPermission;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is PendingResultsHeaderViewHolder headerHolder)
            {
                headerHolder.SetUI(HeaderHeight, IsPending, HasNotificationPermission);
            }
            else if (holder is CardViewHolder cardViewHolder)
            {
                List<View> views = new List<View>();

                // Position 1 maps to PlayerCards[0], because position 0 is the header.
                var card = PlayerCards[position - 1];
                // Row views are inflated with no parent and are attached only when AddSubViews
                // adds them to the card.
                var playerHolder = new PendingResultsPlayerViewHolder(LayoutInflater.From(cardViewHolder.ItemView.Context).Inflate(Resource.Layout.ListItemPendingResultsPlayer, null, false));
                playerHolder.SetUI(card, position);

                views.Add(playerHolder.ItemView);

                // Unfinalized cards show only the player row.
                if (card.IsFinalized)
                {
                    foreach (var challenge in card.ChallengeResults)
                    {
                        var newView = LayoutInflater.From(cardViewHolder.ItemView.Context).Inflate(Resource.Layout.ListItemPendingResultsChallenge, null, false);

                        var newHolder = new PendingResultsChallengeViewHolder(newView);

                        // The earnings are treated as positive unless the text has a minus sign,
                        // e.g. "-12" passes false and "12" passes true.
                        newHolder.SetUI(challenge.ChallengeName, challenge.NetEarnings, !challenge.NetEarnings.Contains('-'), challenge.ToParHeaderText, challenge.GameIconUrl);

                        views.Add(newView);

                        foreach (var stage in challenge.StageResults)
                        {
                            var childView = LayoutInflater.From(cardViewHolder.ItemView.Context).Inflate(Resource.Layout.ListItemPendingResultsStage, null, false);

                            var childHolder = new PendingResultsStageViewHolder(childView);

                            childHolder.SetUI(stage);

                            views.Add(childView);
                        }
                    }
                }

                cardViewHolder.AddSubViews(views);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is the layout id returned by GetItemViewType, so it is inflated directly.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.ListItemPendingResultsHeader)
            {
                return new PendingResultsHeaderViewHolder(view);
            }

            // Any view type other than the header layout gets a card holder.
            return new CardViewHolder(view);
        }

        public override int GetItemViewType(int position)
        {
            if (position == 0)
            {
                return Resource.Layout.ListItemPendingResultsHeader;
            }

            return Resource.Layout.ListItemCardView;
        }
    }
}
