/*
 * Lists payout rows whose runtime item type chooses the layout. PayoutItem, PayoutEmptyItem and
 * PayoutPendingItem each have their own layout, and anything else uses the header layout. The
 * layout id doubles as the view type, so OnCreateViewHolder inflates it and maps it back to a
 * holder class. OnBindViewHolder then casts the item to the type matching the holder. The
 * empty-row holder is created but receives no binding.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.SideGames;
using CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.GamesChallenges
{
    public class PayoutsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// A null list gives zero rows.
        /// </summary>
        public override int ItemCount => PayoutsList?.Count ?? 0;

        public IList<PayoutsViewItem> PayoutsList { get; set; }

        public PayoutsAdapter(IList<PayoutsViewItem> payoutsList)
        {
            PayoutsList = payoutsList;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is PayoutViewHolder payoutViewHolder)
            {
                // The view type for this holder comes only from a PayoutItem, so this cast matches
                // the item.
                var payout = PayoutsList[position] as PayoutItem;
                payoutViewHolder.SetUi(payout.PayoutData, payout.OwesColor);
            }

            if (holder is PayoutHeaderViewHolder payoutHeaderViewHolder)
            {
                // Header holders are also used for items of any unmatched type, which reach SetUi
                // as null through the as cast.
                payoutHeaderViewHolder.SetUi(PayoutsList[position] as PayoutHeaderItem);
            }

            if (holder is PayoutPendingViewHolder payoutPendingViewHolder)
            {
                payoutPendingViewHolder.SetUi(PayoutsList[position] as PayoutPendingItem);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is a layout id from GetItemViewType, so it is inflated directly.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.ListItemPayout)
            {
                return new PayoutViewHolder(view);
            }

            if (viewType == Resource.Layout.ListItemPayoutEmpty)
            {
                return new PayoutEmptyViewHolder(view);
            }

            if (viewType == Resource.Layout.ListItemPayoutPending)
            {
                return new PayoutPendingViewHolder(view);
            }

            // Falls through to the header holder for the header layout and any other view type.
            return new PayoutHeaderViewHolder(view);
        }

        public override int GetItemViewType(int position)
        {
            if (PayoutsList[position] is PayoutItem)
            {
                return Resource.Layout.ListItemPayout;
            }

            if (PayoutsList[position] is PayoutEmptyItem)
            {
                return Resource.Layout.ListItemPayoutEmpty;
            }

            if (PayoutsList[position] is PayoutPendingItem)
            {
                return Resource.Layout.ListItemPayoutPending;
            }

            // Any item that is not one of the three types above is shown with the header layout.
            return Resource.Layout.ListItemPayoutHeader;
        }
    }
}
