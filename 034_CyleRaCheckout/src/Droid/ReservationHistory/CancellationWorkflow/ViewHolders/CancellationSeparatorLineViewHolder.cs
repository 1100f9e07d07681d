/*
 * Holds a separator row. It adds only the layout id and does not override SetUi.
 */
using Android.Views;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationSeparatorLineViewHolder : BaseCancellationViewHolder<CancellationSeparatorViewItem>
    {
        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_separator_line;

        public CancellationSeparatorLineViewHolder(View itemView) : base(itemView)
        {

        }
    }
}
