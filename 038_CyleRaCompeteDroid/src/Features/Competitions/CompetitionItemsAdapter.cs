/*
 * Adapts a list of competition items to a RecyclerView, choosing a layout and view holder by each
 * item's type. GetItemViewType returns a layout resource id, which OnCreateViewHolder then
 * inflates directly, sizing each cell to a fraction of the display width with full parent height.
 * When the trailing load-more cell is bound, LoadMoreItemsAction fires once, and a later call to
 * LoadMoreItems replaces that cell with the fetched items and allows the next fetch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Competitions.ViewModels;
using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    public class CompetitionItemsAdapter: RecyclerView.Adapter
    {
        /// <summary>
        /// Set after LoadMoreItemsAction is invoked and cleared only in LoadMoreItems, so binding
        /// the load-more cell again meanwhile does not request another page.
        /// </summary>
        bool isFetching;
        public List<BaseCompetitionItem> Items { get; set; }
        public Action LoadMoreItemsAction { get; set; }
        public CompetitionItemsAdapter(List<BaseCompetitionItem> items, Action loadMoreItemsAction)
        {
            // Items are copied into a new list, so later adds and removals do not change the
            // caller's list.
            Items = new List<BaseCompetitionItem>();
            Items.AddRange(items);
            LoadMoreItemsAction = loadMoreItemsAction;
        }

        public override int ItemCount => Items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];
            if(holder is NearByCompItemViewHolder)
            {
                var vh = holder as NearByCompItemViewHolder;
                vh.SetUi(item as NearbyCompetitionItem);
            }else if (holder is OwnCompetitionItemViewHolder)
            {
                var vh = holder as OwnCompetitionItemViewHolder;
                vh.SetUi(item as OwnCompetitionItem);
            }else if(holder is LoadMoreCellItemViewHolder loadMoreVh)
            {
                // Binding this cell means it has come into view, which is what triggers fetching
                // the next page.
                if (!this.isFetching)
                {
                    LoadMoreItemsAction?.Invoke();
                    this.isFetching = true;
                }
            }
            else
            {
                throw new TypeLoadException("Unnespected type:" + item?.GetType()?.FullName);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is already a layout resource id, so it is inflated as is.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            if (viewType == Resource.Layout.nearby_competition_item)
            {
                // For a display 1080 pixels wide this gives 810; the -1 height means match parent.
                int width = (int)(displayInfo.Width * 0.75);
                view.LayoutParameters = new ViewGroup.LayoutParams(width, -1);
                return new Competitions.NearByCompItemViewHolder(view);
            }else if(viewType == Resource.Layout.own_competition_item)
            {
                var width = (int)(displayInfo.Width * 0.6);
                view.LayoutParameters = new ViewGroup.LayoutParams(width, -1);
                return new Competitions.OwnCompetitionItemViewHolder(view);
            }else if(viewType == Resource.Layout.load_more_communication_cell)
            {
                var width = (int)(displayInfo.Width * 0.2);
                view.LayoutParameters = new ViewGroup.LayoutParams(width, -1);
                return new Competitions.LoadMoreCellItemViewHolder(view);
            }
            else
            {
                throw new TypeLoadException($"Unnespected layout: {view}");
            }
        }

        public override int GetItemViewType(int position)
        {
            var item = Items[position];
            if(item is NearbyCompetitionItem)
            {
                return Resource.Layout.nearby_competition_item;
            }
            if(item is OwnCompetitionItem)
            {
                return Resource.Layout.own_competition_item;
            }
            if(item is BaseCompetitionLoadMoreItem)
            {
                return Resource.Layout.load_more_communication_cell;
            }
            throw new TypeLoadException("Unnespected type:" + Items[position]?.GetType()?.FullName);
        }
        /// <summary>
        /// The placeholder is removed first so the new items go where it was. For example, with 5
        /// items ending in the placeholder, removal leaves 4, adding 3 notifies insertion at
        /// position 4 with count 3.
        /// </summary>
        public void LoadMoreItems(List<BaseCompetitionItem> result)
        {
            this.RemoveLoadMoreItem();
            var itemCount = Items.Count;
            Items.AddRange(result);
            NotifyItemRangeInserted(itemCount, result.Count);
            isFetching = false;
        }

        public void RemoveLoadMoreItem()
        {
            // Last() throws InvalidOperationException if Items is empty.
            var last = Items.Last();
            if (last is BaseCompetitionLoadMoreItem)
            {
                var index = Items.Count - 1;
                Items.RemoveAt(index);
                NotifyItemRemoved(index);
            }
        }

        public void UpdateData(List<BaseCompetitionItem> competitions)
        {
            // Replaces every item, then raises a range change and a full data-set change.
            Items.Clear();
            Items.AddRange(competitions);
            this.NotifyItemRangeChanged(0, ItemCount);
            this.NotifyDataSetChanged();
        }
    }
}
