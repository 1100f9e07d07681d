/*
 * Shows a refund line with a title, an amount and an optional description. When the item is the
 * link subtype, the title is underlined, given the link colour and wired to the item's Tapped
 * callback. Otherwise the title is plain text in the normal colour. Each setter skips its work
 * when its label or the item is missing.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationRefundDetailItemViewHolder : BaseCancellationViewHolder<CancellationRefundDetailViewItem>
    {
        protected TextView TitleLabel => ItemView?.FindViewById<TextView>(Resource.Id.refundTitle);
        protected TextView DescriptionLabel => ItemView?.FindViewById<TextView>(Resource.Id.refundDescription);
        protected TextView AmountLabel => ItemView?.FindViewById<TextView>(Resource.Id.refundAmount);
        protected bool IsLink => ViewItem is CancellationRefundDetailLinkViewItem;
        protected CancellationRefundDetailLinkViewItem LinkViewItem => ViewItem as CancellationRefundDetailLinkViewItem;

        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_refund_detail_item;

        public CancellationRefundDetailItemViewHolder(View itemView) : base(itemView)
        {

        }

        public override void SetUi(BaseCancellationWorkflowViewItem item)
        {
            base.SetUi(item);
            SetTitle();
            SetAmount();
            SetDescription();
        }

        protected virtual void SetTitle()
        {
            if (TitleLabel == null || ViewItem == null) return;

            TitleLabel.TextFormatted = null;
            TitleLabel.Text = ViewItem.Title;

            // For a link item, this replaces the plain text just set with an underlined copy.
            TrySetTitleLink();

            // The link colour applies only to the link subtype; every other item gets the normal
            // text colour.
            var titleLightColor = IsLink ? GetColorFromResource(Resource.Color.cancel_request_refund_link) : GetColorFromResource(Resource.Color.cancel_request_text);

            if (!titleLightColor.HasValue) return;

            TitleLabel.SetTextColor(titleLightColor.Value);
        }

        protected virtual void SetAmount()
        {
            if (AmountLabel == null || ViewItem == null) return;

            AmountLabel.Text = ViewItem.Amount;
        }

        protected virtual void SetDescription()
        {
            if (DescriptionLabel == null || ViewItem == null) return;

            DescriptionLabel.Text = ViewItem.Description;
            // Gone hides a blank or whitespace-only description without reserving its space.
            DescriptionLabel.Visibility =
                string.IsNullOrWhiteSpace(ViewItem.Description) ? ViewStates.Gone : ViewStates.Visible;
        }

        protected virtual Color? GetColorFromResource(int resourceId)
            => ItemView?.Resources
                ?.GetColorFromResourceId(resourceId, ItemView?.Context);

        protected virtual void TrySetTitleLink()
        {
            if (TitleLabel == null || LinkViewItem == null) return;

            var linkTitle = new SpannableString(LinkViewItem.Title);
            // The underline covers the whole title, from index 0 to its length, with no span
            // flags.
            linkTitle.SetSpan(new UnderlineSpan(), 0, linkTitle.Length(), 0);
            TitleLabel.TextFormatted = linkTitle;
            TitleLabel.Click -= TitleLabelOnTap;
            TitleLabel.Click += TitleLabelOnTap;
        }

        protected virtual void TitleLabelOnTap(object sender, EventArgs e)
        {
            // For a non-link item LinkViewItem is null, so a handler left over from an earlier
            // link bind does nothing.
            LinkViewItem?.Tapped?.Invoke(LinkViewItem);
        }
    }
}
