/*
 * Fills a credits row with a title, link text and a credit amount. The whole row reports clicks
 * through the item's Tapped callback.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationTeeTimeCreditsViewHolder : BaseCancellationViewHolder<CancellationTeeTimeCreditsViewItem>
    {
        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_tee_time_credits;

        public CancellationTeeTimeCreditsViewHolder(View itemView) : base(itemView)
        {

        }

        public override void SetUi(BaseCancellationWorkflowViewItem item)
        {
            base.SetUi(item);
            
            SetTitle();
            SetLink();
            SetAmount();

            SetTapGesture();
        }

        private void SetTapGesture()
        {
            // Removing before adding keeps one handler across rebinds.
            ItemView.Click -= ItemViewOnClick;
            ItemView.Click += ItemViewOnClick;
        }

        private void ItemViewOnClick(object sender, EventArgs e)
        {
            // The item is read at click time, so a recycled row reports the item it now shows.
            ViewItem?.Tapped?.Invoke(ViewItem);
        }

        private void SetAmount()
        {
            // Each setter looks up its view on every bind and skips its work when the layout lacks
            // that view.
            var amountTextView = ItemView.FindViewById<TextView>(Resource.Id.amountLabel);
            if (amountTextView == null) return;

            // With a null item the whole chain yields null, so the label is emptied rather than
            // throwing.
            amountTextView.Text = ViewItem?.Credits.ToString();
        }

        private void SetLink()
        {
            var linkTextView = ItemView.FindViewById<TextView>(Resource.Id.linkLabel);
            if (linkTextView == null) return;

            linkTextView.Text = ViewItem?.LinkText;
        }

        private void SetTitle()
        {
            var titleTextView = ItemView.FindViewById<TextView>(Resource.Id.titleLabel);
            if (titleTextView == null) return;

            titleTextView.Text = ViewItem?.Title;
        }
    }
}
