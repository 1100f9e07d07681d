/*
 * Shows one order in the history list: its date, its order number, and either the time for an
 * active order or the status otherwise. Tapping the row calls TouchOrder on whichever item was
 * bound last.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;

namespace Cylera.Smart.Play.Droid.OrderHistory.Adapters
{
    public class OrderHistoryCellViewHolder : RecyclerView.ViewHolder
    {
        private OrderHistoryCellItem item;

        TextView date
        {
            get
            {
                return ItemView.FindViewById<TextView>(Resource.Id.date);
            }
        }

        TextView order
        {
            get
            {
                return ItemView.FindViewById<TextView>(Resource.Id.order);
            }
        }

        TextView time
        {
            get
            {
                return ItemView.FindViewById<TextView>(Resource.Id.time);
            }
        }

        TextView status
        {
            get
            {
                return ItemView.FindViewById<TextView>(Resource.Id.status);
            }
        }

        public OrderHistoryCellViewHolder(View itemView) : base(itemView)
        {
            // Attached once per holder. It reads the item field at click time, so after rebinding
            // a tap goes to the current item, and before the first bind a tap does nothing.
            this.ItemView.Click += (object sender,EventArgs l) =>
            {
                item?.TouchOrder();
            };
        }

        internal void SetUi(OrderHistoryCellItem orderHistoryCellItem)
        {
            this.item = orderHistoryCellItem;
            this.date.Text = item.FormattedDate;
            this.order.Text = $"Order # " + item.OrderNumber;
            this.time.Text = item.Time;
            this.status.Text = item.Status;
            // Both texts are always set, but only one is visible. Setting both visibilities on
            // every bind keeps a recycled row from showing the time and the status together.
            if (item.IsActive)
            {
                time.Visibility = ViewStates.Visible;
                status.Visibility = ViewStates.Gone;
            }
            else {
                time.Visibility = ViewStates.Gone;
                status.Visibility = ViewStates.Visible;
            }
        }
    }
}
