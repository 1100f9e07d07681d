/*
 * Extension helpers that apply shared cell behaviour to RecyclerView holders. The Try methods act
 * only when the holder implements IBasicViewHolder and otherwise do nothing, so adapters can call
 * them on any holder type. Configure maps a ViewItem's decoration to an accessory, copies Enabled
 * and Clickable, and then calls RefreshLayout so the holder redraws with the new state.
 */
using System;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Views;

namespace CyleRa.Compete.Droid.Util
{
    public static class ViewHolderUtil
    {
        public static void TryPrepareForReuse(this RecyclerView.ViewHolder holder)
        {
            if (holder is IBasicViewHolder basicViewHolder)
            {
                basicViewHolder.PrepareForReuse();
            }
        }

        public static void TryRefreshLayout(this RecyclerView.ViewHolder holder)
        {
            if (holder is IBasicViewHolder basicViewHolder)
            {
                basicViewHolder.RefreshLayout();
            }
        }

        public static void TrySetClick(this RecyclerView.ViewHolder holder, Action clickHandler)
        {
            if (holder is IBasicViewHolder basicViewHolder)
            {
                basicViewHolder.Click = clickHandler;
            }
        }
        
        /// <summary>
        /// The item's Click is copied only when assignClickHandler is true, so by default a handler
        /// set earlier, for example with TrySetClick, is kept.
        /// </summary>
        public static void TryConfigure(this RecyclerView.ViewHolder holder, 
            ViewItem viewItem, 
            bool assignClickHandler = false)
        {
            if (holder is IBasicViewHolder basicViewHolder)
            {
                if (assignClickHandler)
                {
                    basicViewHolder.Click = viewItem.Click;
                }
                // viewItem is not null-checked, so a null item throws here when the holder
                // matches.
                Configure(basicViewHolder, viewItem);
            }
        }

        public static void Configure(this IBasicViewHolder viewHolder, ViewItem item)
        {
            // Each decoration maps to the accessory of the same name, except Detail, which becomes
            // a disclosure indicator. Any decoration without a case gets None.
            switch (item.Decoration)
            {
                case ViewItem.DecorationStyle.Detail:
                    viewHolder.AccessoryType = ViewHolderAccessory.DisclosureIndicator;
                    break;

                case ViewItem.DecorationStyle.Informative:
                    viewHolder.AccessoryType = ViewHolderAccessory.Informative;
                    break;

                case ViewItem.DecorationStyle.Unchecked:
                    viewHolder.AccessoryType = ViewHolderAccessory.Unchecked;
                    break;

                case ViewItem.DecorationStyle.Checked:
                    viewHolder.AccessoryType = ViewHolderAccessory.Checked;
                    break;
                case ViewItem.DecorationStyle.Add:
                    viewHolder.AccessoryType = ViewHolderAccessory.Add;
                    break;
                case ViewItem.DecorationStyle.Remove:
                    viewHolder.AccessoryType = ViewHolderAccessory.Remove;
                    break;
                default:
                    viewHolder.AccessoryType = ViewHolderAccessory.None;
                    break;
            }

            viewHolder.Enabled = item.Enabled;
            viewHolder.Clickable = item.Clickable;
            // Runs last, so the layout update sees the accessory and flags set above.
            viewHolder.RefreshLayout();
        }
    }
}
