/*
 * Shows the title of a header row in the order-history list; SetUi keeps the item and copies its
 * title into a text view that is looked up on each access.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;

namespace Cylera.Smart.Play.Droid.OrderHistory.Adapters
{
    public class OrderHistoryHeaderViewHolder : RecyclerView.ViewHolder
    {

        private OrderHistoryHeaderItem item;

        TextView title
        {
            get
            {
                return ItemView.FindViewById<TextView>(Resource.Id.title);

            }
        }

        public OrderHistoryHeaderViewHolder(View itemView) : base(itemView)
        {

        }

        public void SetUi(OrderHistoryHeaderItem orderHistoryHeaderItem)
        {
            this.item = orderHistoryHeaderItem;

            this.title.Text = item.Title;
        }
    }
}
