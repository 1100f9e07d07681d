/*
 * Fills a RecyclerView with the fallback search options shown when no tee times are found,
 * optionally preceded by one title row. The title row is dropped as soon as any option is a
 * NearBySearchOptions. IndexPosition is the offset by which every list position is shifted before
 * it indexes searchOptions. GetItemViewType returns a layout resource id that OnCreateViewHolder
 * inflates directly, and a row click runs the matching option's PerformSearch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.TeetimeDetails;
using Android.Views;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult.Adapters
{
    public class TeetimeNotFoundAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        protected IList<TeetimeSearchOptions> searchOptions;
        /// <summary>
        /// Counts the title row plus the options; a null list makes the sum null, which yields 0.
        /// Example: two options with no nearby one give 1 + 2 = 3 rows.
        /// </summary>
        public override int ItemCount => (IndexPosition + searchOptions?.Count) ?? 0;

        protected int IndexPosition => showTitlePanel ? 1 : 0;
        protected bool showTitlePanel = true;

        public TeetimeNotFoundAdapter(IList<TeetimeSearchOptions> searchOptions)
        {
            this.searchOptions = searchOptions;
            this.showTitlePanel = !searchOptions.Any(x => x is NearBySearchOptions);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // When the title row is shown, position 0 gives -1 here, and the title row has no data
            // to bind.
            var realPosition = position - IndexPosition;
            if (realPosition < 0)
                return;

            var item = searchOptions[realPosition];
            var viewHolder = holder as TeetimeNotFoundViewHolder;
            viewHolder.SetMessage(item.Message, item.SubMessage);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var teetimeNotFoundViewHolder = new TeetimeNotFoundViewHolder(itemView, Resource.Id.selectable, Resource.Id.message);
            teetimeNotFoundViewHolder.ItemClick += ItemClick;
            return teetimeNotFoundViewHolder;
        }

        private void ItemClick(object sender, ItemPositionEventArgs e)
        {
            // A click on the title row maps to a negative index and is ignored.
            var realPosition = e.Position - IndexPosition;
            if (realPosition < 0)
                return;

            searchOptions[realPosition]?.PerformSearch?.Invoke();
        }

        public override int GetItemViewType(int position)
        {
            if (showTitlePanel && position == 0)
                return Resource.Layout.layout_error_teetime_search_title;

            var realPosition = position - IndexPosition;
            // Example with the title shown: position 2 reads searchOptions[1]. Any option that is
            // neither hidden-results nor next-available gets the nearby layout.
            var item = searchOptions[realPosition];

            if (item is HiddenResultsSearchOptions)
            {
                return Resource.Layout.layout_error_teetime_hidden_search_item;
            }
            else if (item is NextAvailableSearchOptions)
            {
                return Resource.Layout.layout_error_teetime_search_next_available_item;
            }
            return Resource.Layout.layout_error_teetime_search_nearby_item;
        }
    }
}
