/*
 * Lists partner search results from the shared view model, one row per item, and always shows at
 * least one row. When there are no results, that single row is bound as a "nothing found" row.
 * Clicks on a real result report the chosen partner through SearchItemSelected.
 */
using System;
using System.Linq;
using Android.Views;
using CyleRa.Business.PartnerBooking;
using CyleRa.Checkout.Service.Model;
using CyleRa.Droid.CheckoutFlow.ViewHolders;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.CheckoutFlow
{
    public class PlayerPartnerSearchAdapter : RecyclerView.Adapter
    {
        private readonly PlayerPartnerSearchViewModel viewModel;
        public Action<GolfPartner> SearchItemSelected { get; set; }

        public PlayerPartnerSearchAdapter(PlayerPartnerSearchViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public override int ItemCount
        {
            get
            {
                var count = viewModel.SearchItems.Count;
                // For example, 0 results give 1 row, the nothing-found row, while 3 results give 3
                // rows.
                return count == 0 ? 1 : count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var searchHolder = holder as PlayerPartnerSearchResultViewHolder;
            // A position at or past the result count only arises for the single row shown when the
            // list is empty.
            if (position < viewModel.SearchItems.Count)
            {
                searchHolder.SetSearchResult(viewModel.SearchItems[position].FullName);
            }
            else
            {
                searchHolder.SetNothingFoundResult();
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.player_invite_item, parent, false);
            var searchResultViewHolder = new PlayerPartnerSearchResultViewHolder(itemView);

            itemView.Click += (sender, e) =>
            {
                // LayoutPosition is read at click time, and this check keeps a click on the
                // nothing-found row (position 0 with 0 items) from indexing the empty list.
                if (viewModel.SearchItems.Count > searchResultViewHolder.LayoutPosition)
                {
                    SearchItemSelected?.Invoke(viewModel.SearchItems[searchResultViewHolder.LayoutPosition]);
                }
            };

            return searchResultViewHolder;
        }
    }
}
