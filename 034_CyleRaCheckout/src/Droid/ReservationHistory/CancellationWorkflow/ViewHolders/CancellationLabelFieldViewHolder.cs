/*
 * Binds a row of label/value pairs. The left pair comes from any label-field item; the right pair
 * is filled only when the item is the double-label subtype. Each setter skips its work when its
 * label or the item is absent. The setters are virtual, so subclasses can replace them.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationLabelFieldViewHolder : BaseCancellationViewHolder<CancellationLabelFieldViewItem>
    {
        /// <summary>
        /// Each label is looked up in the row view on every access.
        /// </summary>
        protected TextView RightFieldLabel => ItemView?.FindViewById<TextView>(Resource.Id.rightFieldLabel);
        protected TextView RightValueLabel => ItemView?.FindViewById<TextView>(Resource.Id.rightValueLabel);
        protected TextView LeftFieldLabel => ItemView?.FindViewById<TextView>(Resource.Id.leftFieldLabel);
        protected TextView LeftValueLabel => ItemView?.FindViewById<TextView>(Resource.Id.leftValueLabel);

        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_label_field;

        public CancellationLabelFieldViewHolder(View itemView) : base(itemView)
        {

        }

        public override void SetUi(BaseCancellationWorkflowViewItem item)
        {
            base.SetUi(item);
            SetLeftField();
            SetLeftValue();
            
            // For a single-field item the right labels are cleared, so they do not keep whatever the
            // layout or an earlier bind left in them.
            if (!(ViewItem is CancellationDoubleLabelFieldViewItem doubleLabelViewItem))
            {
                if (RightFieldLabel != null) RightFieldLabel.Text = null;
                if (RightValueLabel != null) RightValueLabel.Text = null;
                return;
            }
            // The pattern variable from the type test is passed on, so the right-side setters get
            // the double-label item without a second cast.
            SetRightField(doubleLabelViewItem);
            SetRightValue(doubleLabelViewItem);
        }

        protected virtual void SetLeftValue()
        {
            if (LeftValueLabel == null || ViewItem == null) return;

            // A null LeftField leaves the value label empty rather than throwing; the other field
            // setters behave the same way.
            LeftValueLabel.Text = ViewItem.LeftField?.Value;
        }

        protected virtual void SetLeftField()
        {
            if (LeftFieldLabel == null || ViewItem == null) return;

            LeftFieldLabel.Text = ViewItem.LeftField?.Label;
        }

        protected virtual void SetRightValue(CancellationDoubleLabelFieldViewItem item)
        {
            if (RightValueLabel == null || item == null) return;
            
            RightValueLabel.Text = item.RightField?.Value;
        }

        protected virtual void SetRightField(CancellationDoubleLabelFieldViewItem item)
        {
            if (RightFieldLabel == null || item == null) return;

            RightFieldLabel.Text = item.RightField?.Label;
        }
    }
}
