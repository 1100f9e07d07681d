/*
 * Extends the order history adapter so that rows bound as order cells get their vault icon
 * restyled after the base binding.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.OrderHistory.Adapters;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;
using Android.Content.Res;
using Android.Graphics.Drawables;
using CyleRa.Mobile.AppTheme.Droid;
using Android.Views;
using CyleRa.CoursePlay.Droid.Util;
using Android.Widget;

namespace CyleRa.Droid.SmartPlay.OrderHistory
{
    public class OrderCourseAppAdapter : OrderAdapter
    {
        /// <summary>
        /// Keeps its own reference to the same list that is also passed to the base constructor.
        /// </summary>
        IList<OrderHistoryItem> items;

        public OrderCourseAppAdapter(IList<OrderHistoryItem> items) : base(items)
        {
            this.items = items;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            // Other holder types keep the base binding unchanged.
            if (holder is OrderHistoryCellViewHolder)
            {
                ImageViewStyles.SetInversePrimaryStyle(holder.ItemView.FindViewById<ImageView>(Resource.Id.vaultIcon));
            }
        }
    }
}
