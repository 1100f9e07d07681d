/*
 * Shows the text of a message row in the order-history list; SetUi keeps the item and copies its
 * message into the row's text view, which is found again on each access.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;

namespace Cylera.Smart.Play.Droid.OrderHistory.Adapters
{
    public class OrderHistoryMessageViewHolder : RecyclerView.ViewHolder
    {
        private OrderHistoryMessageItem item;

        TextView message
        {
            get
            {
                return ItemView.FindViewById<TextView>(Resource.Id.message);
            }
        }

        public OrderHistoryMessageViewHolder(View itemView) : base(itemView)
        {

        }

        public void SetUi(OrderHistoryMessageItem item)
        {
            this.item = item;
            this.message.Text = item.Message;
        }
    }
}
