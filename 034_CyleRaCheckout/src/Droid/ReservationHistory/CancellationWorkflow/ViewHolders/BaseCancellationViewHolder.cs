/*
 * Base holders for cancellation list rows: the untyped base keeps the item last passed to SetUi,
 * and the generic base adds a typed view of it. Subclasses build on SetUi to fill their views, and
 * the adapter calls SetUi on every bind.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public abstract class BaseCancellationViewHolder : RecyclerView.ViewHolder, ICancellationWorkflowItem
    {
        /// <summary>
        /// The value is -1 here; the adapter reads ResourceId through each concrete holder type
        /// when inflating.
        /// </summary>
        public static readonly int ResourceId = -1;
        
        public virtual BaseCancellationWorkflowViewItem Item { get; protected set; }
        
        protected BaseCancellationViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void SetUi(BaseCancellationWorkflowViewItem item)
        {
            Item = item;
        }
        
        protected override void Dispose(bool disposing)
        {
            // Item is released only on an explicit dispose, which drops the holder's reference to
            // the workflow item.
            if (disposing)
            {
                Item = null;
            }
            
            base.Dispose(disposing);
        }
    }
    
    /// <summary>
    /// Typed base that limits T to workflow items; ViewItem is the bound item as T (null for another type).
    /// </summary>
    public abstract class BaseCancellationViewHolder<T> : BaseCancellationViewHolder where T : BaseCancellationWorkflowViewItem
    {
        protected BaseCancellationViewHolder(View itemView) : base(itemView)
        {
        }

        protected T ViewItem => Item as T;
    }
}
