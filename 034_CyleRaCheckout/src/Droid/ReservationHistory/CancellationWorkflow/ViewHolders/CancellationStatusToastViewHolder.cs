/*
 * Draws a status toast row whose frame and icon follow the item's toast type, along with title,
 * description and link text. The whole row reports taps through the item's Tapped callback.
 * Success, Warning and Info each map to one frame drawable and one icon; any other value throws
 * ArgumentOutOfRangeException during binding.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationStatusToastViewHolder : BaseCancellationViewHolder<CancellationStatusToastViewItem>
    {
        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_status_toast;

        protected TextView LinkLabel => ItemView.FindViewById<TextView>(Resource.Id.toastLinkLabel);
        protected ImageView ToastImage => ItemView.FindViewById<ImageView>(Resource.Id.toastIcon);
        protected TextView DescriptionLabel => ItemView.FindViewById<TextView>(Resource.Id.toastSubheaderText);
        protected TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.toastHeaderText);
        protected LinearLayout ToastView => ItemView.FindViewById<LinearLayout>(Resource.Id.cancellationStatusToast);

        public CancellationStatusToastViewHolder(View itemView) : base(itemView)
        {

        }

        public override void SetUi(BaseCancellationWorkflowViewItem item)
        {
            base.SetUi(item);

            // A bad toast type throws at SetImage, or at SetFrame when the layout has no icon
            // view. In either case the link, frame and tap steps after that point are left undone.
            SetTitle();
            SetDescription();
            SetImage();
            SetLink();
            SetFrame();
            SetTapGesture();
        }

        protected virtual void SetTapGesture()
        {
            // Removing before adding keeps one click handler across rebinds of this holder.
            ItemView.Click -= ItemViewOnClick;
            ItemView.Click += ItemViewOnClick;
        }

        private void ItemViewOnClick(object sender, EventArgs e)
        {
            // The item is read when the row is clicked, so a recycled row reports the item it now
            // shows.
            ViewItem?.Tapped?.Invoke(ViewItem);
        }

        protected virtual void SetFrame()
        {
            if (ToastView == null) return;

            var shapeResource = GetShapeResource(ViewItem.ToastType);
            // A null context yields a null drawable, which leaves the toast background empty.
            var frameShape = ItemView?.Context?.GetDrawable(shapeResource);
            ToastView.Background = frameShape;
            // SetAlpha takes 0 to 255, so 31 draws the frame at about 12 percent opacity (31 / 255
            // ≈ 0.12).
            ToastView.Background?.SetAlpha(31);
        }

        private int GetShapeResource(CancellationStatusToast toastType)
        {
            switch (toastType)
            {
                case CancellationStatusToast.Success: return Resource.Drawable.shape_cancel_reservation_toast_success;
                case CancellationStatusToast.Warning: return Resource.Drawable.shape_cancel_reservation_toast_warning;
                case CancellationStatusToast.Info: return Resource.Drawable.shape_cancel_reservation_toast_info;
                default: throw new ArgumentOutOfRangeException(nameof(toastType));
            }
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

        protected virtual void SetImage()
        {
            if (ToastImage == null) return;

            var imageResource = GetToastImageResource(ViewItem.ToastType);
            ToastImage.SetImageResource(imageResource);
        }

        protected virtual void SetLink()
        {
            if (LinkLabel == null) return;

            LinkLabel.Text = ViewItem?.LinkText;
        }

        /// <summary>
        /// Subclasses can override this to change the icon for each type without touching the frame
        /// mapping in GetShapeResource.
        /// </summary>
        protected virtual int GetToastImageResource(CancellationStatusToast toastType)
        {
            switch (toastType)
            {
                case CancellationStatusToast.Success: return Resource.Drawable.ic_cancel_reservation_success_icon_with_glow;
                case CancellationStatusToast.Warning: return Resource.Drawable.ic_cancel_reservation_warning_icon_with_glow;
                case CancellationStatusToast.Info: return Resource.Drawable.ic_cancel_reservation_info_icon_with_glow;
                default: throw new ArgumentOutOfRangeException(nameof(toastType));
            }
        }
    }
}
