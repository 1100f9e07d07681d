/*
 * Shows a list of network log strings in a RecyclerView, one string per row in the simplelist_item
 * layout. It extends PositionSelectViewAdapter by supplying the layout, the view holder and the
 * row binding. The list is given at construction and can be replaced later by assigning Items and
 * notifying the adapter.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.Settings.DeveloperMode
{
    public class NetworkLogsAdapter : PositionSelectViewAdapter<string>
    {
        public NetworkLogsAdapter(IList<string> items)
        {
            this.Items = items;
        }

        /// <summary>
        /// Puts the log text in text1 and hides the second text and the image; Invisible keeps
        /// their space in the row, unlike Gone.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var networkLog = this.Items[position];

            this.GetTextView(holder).Text = networkLog;

            this.GetText2View(holder).Visibility = ViewStates.Invisible;

            this.GetImageView(holder).Visibility = ViewStates.Invisible;
        }

        protected override void OnItemSelect(string t)
        {
           
        }

        #region Protected

        protected override int GetLayoutResId(int viewType)
        {
            return Resource.Layout.simplelist_item;
        }

        protected override AdapterPositionViewHolder CreateViewHolder(View view, int viewType)
        {
            return new AdapterPositionViewHolder(view);
        }

        protected virtual TextView GetTextView(RecyclerView.ViewHolder holder)
        {
            return holder.ItemView.FindViewById<TextView>(Resource.Id.text1);
        }

        protected virtual TextView GetText2View(RecyclerView.ViewHolder holder)
        {
            return holder.ItemView.FindViewById<TextView>(Resource.Id.text2);
        }

        protected virtual ImageView GetImageView(RecyclerView.ViewHolder holder)
        {
            return holder.ItemView.FindViewById<ImageView>(Resource.Id.image);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Every row reports the same layout id as its view type, so all rows share one kind of
        /// view holder; GetLayoutResId ignores the type and returns that layout in any case.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return Resource.Layout.simplelist_item;
        }

        #endregion
    }
}
