/*
 * Binds the order-history list, a mix of header, order and message rows, to a RecyclerView.
 * GetItemViewType maps each item's type to its layout resource id, OnCreateViewHolder inflates
 * that id and builds the matching holder, and OnBindViewHolder casts the holder using the same
 * type test. A new row type therefore has to be added in all three places.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;

namespace Cylera.Smart.Play.Droid.OrderHistory.Adapters
{
    public class OrderAdapter : RecyclerView.Adapter
    {

        IList<OrderHistoryItem> items;

        public OrderAdapter(IList<OrderHistoryItem> items)
        {
            this.items = items;
        }

        public override int ItemCount
        {
            get
            {
                // A null list counts as empty.
                return items?.Count ?? 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {

            var item = items[position];
            if (item is OrderHistoryHeaderItem)
            {
                // The as cast relies on GetItemViewType having chosen the header layout for this
                // position; a mismatched holder would leave head null.
                OrderHistoryHeaderViewHolder head = holder as OrderHistoryHeaderViewHolder;
                head.SetUi(item as OrderHistoryHeaderItem);
            }
            else if (item is OrderHistoryCellItem)
            {
                OrderHistoryCellViewHolder cell = holder as OrderHistoryCellViewHolder;
                cell.SetUi(item as OrderHistoryCellItem);
            }
            else if (item is OrderHistoryMessageItem)
            {
                OrderHistoryMessageViewHolder message = holder as OrderHistoryMessageViewHolder;
                message.SetUi(item as OrderHistoryMessageItem);
            }
            else {
                // Null entries and any other item type end up here, just as they do in
                // GetItemViewType.
                throw new TypeLoadException("Unnespected type:" + items[position]?.GetType()?.FullName);
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is the layout id returned by GetItemViewType, so it is inflated as is.
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_smart_play_order_header_item)
            {
                return new OrderHistoryHeaderViewHolder(itemView);
            }
            else if (viewType == Resource.Layout.layout_smart_play_order_cell_item)
            {
                return new OrderHistoryCellViewHolder(itemView);
            }
            else if (viewType == Resource.Layout.layout_smart_play_order_message_item)
            {
                return new OrderHistoryMessageViewHolder(itemView);
            }
            else
            throw new TypeLoadException($"Unnespected layout: {itemView}");

        }

        public override int GetItemViewType(int position)
        {
          
            var item = items[position];
            if (item is OrderHistoryHeaderItem)
            {
                return Resource.Layout.layout_smart_play_order_header_item;
            }
            else if (item is OrderHistoryCellItem)
            {
                return Resource.Layout.layout_smart_play_order_cell_item;
            }
            else if (item is OrderHistoryMessageItem)
            {
                return Resource.Layout.layout_smart_play_order_message_item;
            }
            else
            throw new TypeLoadException("Unnespected type:" + items[position]?.GetType()?.FullName);
        }
    }


}
