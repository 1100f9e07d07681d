using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Holder for one of the latest orders; the view-details text opens the order.
    /// </summary>
    public class LandingPageOrderViewHolder : RecyclerView.ViewHolder
    {
        LatestOrderCellItem item;
        TextView orderNumber => ItemView.FindViewById<TextView>(Resource.Id.order_header_text);
        TextView status => ItemView.FindViewById<TextView>(Resource.Id.order_header_text_status);
        TextView viewOrder => ItemView.FindViewById<TextView>(Resource.Id.button);

        public LandingPageOrderViewHolder(View itemView) : base(itemView)
        {
            viewOrder.Click += (object e, EventArgs l) =>
            {
                item?.TouchLandingPageItem();
            };
        }

        public void SetUi(LatestOrderCellItem latestOrderCellItem)
        {
            item = latestOrderCellItem;
            orderNumber.Text = item.OrderNumber;
            status.Text = item.Status;
            viewOrder.Text = item.ViewOrderText;
        }
    }
}
