/*
 * Fills a header row with a title and a description. It applies the text sizes carried by the view
 * item and hides the description when that text is blank.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationHeaderViewHolder : BaseCancellationViewHolder<CancellationHeaderViewItem>
    {
        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_header;

        protected TextView DescriptionLabel => ItemView?.FindViewById<TextView>(Resource.Id.descriptionLabel);
        protected TextView TitleLabel => ItemView?.FindViewById<TextView>(Resource.Id.titleLabel);

        public CancellationHeaderViewHolder(View itemView) : base(itemView)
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
            // Nothing changes until both the label and the item exist.
            if (TitleLabel == null || ViewItem == null) return;

            TitleLabel.Text = ViewItem.Title;
            // TitleTextSize is cast to float for TextView.TextSize, which Android reads in scaled
            // pixels.
            TitleLabel.TextSize = (float)ViewItem.TitleTextSize;
        }

        private void SetDescription()
        {
            if (DescriptionLabel == null || ViewItem == null) return;

            DescriptionLabel.Text = ViewItem.Description;
            DescriptionLabel.TextSize = (float)ViewItem.DescriptionTextSize;
            // Gone, not Invisible, so a blank description takes no space in the row; whitespace
            // alone counts as blank.
            DescriptionLabel.Visibility =
                string.IsNullOrWhiteSpace(ViewItem.Description) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
