/*
 * Fills a cancellation row with a title and a description taken from its view item. SetUi calls
 * the base SetUi first and then sets both labels from ViewItem. When the layout lacks a label,
 * that step is skipped, and a null item leaves the labels empty.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationDescriptionViewHolder : BaseCancellationViewHolder<CancellationDescriptionViewItem>
    {
        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_description;

        /// <summary>
        /// Looked up in the row view on every access; the result is null when the row or the id is
        /// absent.
        /// </summary>
        protected TextView DescriptionLabel => ItemView?.FindViewById<TextView>(Resource.Id.descriptionLabel);
        protected TextView TitleLabel => ItemView?.FindViewById<TextView>(Resource.Id.titleLabel);

        public CancellationDescriptionViewHolder(View itemView) : base(itemView)
        {

        }

        public override void SetUi(BaseCancellationWorkflowViewItem item)
        {
            base.SetUi(item);
            SetTitle();
            SetDescription();
        }

        private void SetTitle()
        {
            if (TitleLabel == null) return;

            TitleLabel.Text = ViewItem?.Title;
        }

        private void SetDescription()
        {
            if (DescriptionLabel == null) return;

            DescriptionLabel.Text = ViewItem?.Description;
        }
    }
}
