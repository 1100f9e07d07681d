/*
 * Holds the views of a regular quick link tile: its container, background image, title, subtitle
 * and tint overlay.
 */
using Android.Views;
using Android.Widget;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public class QuickLinkItemViewHolder : BaseViewHolder
    {
        public RelativeLayout Container { get; private set; }
        public ImageView ImageView { get; private set; }
        public TextView TitleLabel { get; private set; }
        public TextView SubtitleLabel { get; private set; }
        public View OverlayView { get; private set; }

        public QuickLinkItemViewHolder(View itemView) : base(itemView)
        {
            this.Container = itemView.FindViewById<RelativeLayout>(Resource.Id.container);
            this.ImageView = itemView.FindViewById<ImageView>(Resource.Id.backgroundImageView);
            this.TitleLabel = itemView.FindViewById<TextView>(Resource.Id.titleTextView);
            this.SubtitleLabel = itemView.FindViewById<TextView>(Resource.Id.subtitleTextView);
            this.OverlayView = itemView.FindViewById<View>(Resource.Id.overlayView);
            
            // Called here so a new holder starts in the same blank state as a recycled one.
            this.PrepareForReuse();
        }

        public override void PrepareForReuse()
        {
            base.PrepareForReuse();

            // Clears the tint, image and texts so a recycled tile does not show the previous row's
            // picture while its own image is still loading.
            this.OverlayView.SetBackgroundColor(Android.Graphics.Color.Transparent);
            this.ImageView.SetImageBitmap(null);
            this.TitleLabel.Text = null;
            this.SubtitleLabel.Text = null;
        }
    }
}
