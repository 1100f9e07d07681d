/*
 * Shows a list of BottomNavigationItem entries in a RecyclerView as rows of a single layout and
 * reports taps through ItemClick. GetItemViewType returns the layout resource id itself, which
 * OnCreateViewHolder then inflates directly. Each holder's view gets a click handler that looks up
 * its row's entry at tap time, and OnBindViewHolder passes the entry to the holder's SetUi.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.Navigation
{
    public class MoreMenuAdapter : RecyclerView.Adapter
    {
        public IList<BottomNavigationItem> Items { get; }

        /// <summary>
        /// A row was tapped: the entry it shows.
        /// </summary>
        public event EventHandler<BottomNavigationItem> ItemClick;

        /// <summary>
        /// A null list counts as empty.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        public MoreMenuAdapter(IList<BottomNavigationItem> items)
        {
            Items = items;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];

            if (holder is MoreMenuItemViewHolder itemHolder)
            {
                itemHolder.SetUi(item);
                return;
            }

            // Only MoreMenuItemViewHolder rows are supported; any other holder type throws.
            throw new TypeLoadException("Unexpected type:" + item?.GetType()?.FullName);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is a layout id here, as returned by GetItemViewType.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            
            if (viewType == Resource.Layout.layout_more_menu_item)
            {
                var holder = new MoreMenuItemViewHolder(view);
                // AdapterPosition is read when the row is tapped, so the entry matches the row's
                // current position, not the position it was created at.
                view.Click += (sender, e) => ItemClick?.Invoke(this, Items[holder.AdapterPosition]);
                return holder;
            }

            throw new TypeLoadException($"Unexpected layout: {view}");
        }

        public override int GetItemViewType(int position)
        {
            // Every non-null entry uses the same row layout; a null entry throws.
            if (Items[position] != null)
            {
                return Resource.Layout.layout_more_menu_item;
            }
            
            throw new TypeLoadException("Unexpected type:" + Items[position]?.GetType()?.FullName);
        }
    }
}
