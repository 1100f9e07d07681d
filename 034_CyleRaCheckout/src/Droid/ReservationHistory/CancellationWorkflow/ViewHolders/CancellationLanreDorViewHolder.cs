/*
 * Fills a row with a title, a description and button text from its view item. A button click is
 * routed to the item's Tapped callback, with the item itself as the argument.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationLanreDorViewHolder : BaseCancellationViewHolder<CancellationLanreDorViewItem>
    {
        public TextView TitleLabel => ItemView?.FindViewById<TextView>(Resource.Id.upsaleHeaderText);

        public TextView DescriptionLabel => ItemView?.FindViewById<TextView>(Resource.Id.upsaleSubheaderText);

        public ImageView LogoImage => ItemView?.FindViewById<ImageView>(Resource.Id.lanreDorLogoImage);

        public Button ActionButton => ItemView?.FindViewById<Button>(Resource.Id.joinNowButton);

        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_lanredor;

        public CancellationLanreDorViewHolder(View itemView) : base(itemView)
        {

        }

        public override void SetUi(BaseCancellationWorkflowViewItem item)
        {
            base.SetUi(item);

            SetTitle();
            SetDescription();
            SetActionButton();
        }

        protected virtual void SetTitle()
        {
            if (TitleLabel == null) return;

            TitleLabel.Text = ViewItem?.Title;
        }

        protected virtual void SetDescription()
        {
            if (DescriptionLabel == null) return;

            DescriptionLabel.Text = ViewItem?.Description;
        }

        protected virtual void SetActionButton()
        {
            if (ActionButton == null) return;

            // A null item leaves the button text empty, but the click handler is still attached.
            ActionButton.Text = ViewItem?.ButtonText;
            // Removing then adding keeps exactly one handler on the button across repeated binds
            // of this holder.
            ActionButton.Click -= ActionButtonOnClick;
            ActionButton.Click += ActionButtonOnClick;
        }

        private void ActionButtonOnClick(object sender, EventArgs e)
        {
            // ViewItem is read at click time, so after a rebind the click reports the newly bound
            // item; a missing item or callback does nothing.
            ViewItem?.Tapped?.Invoke(ViewItem);
        }
    }
}
