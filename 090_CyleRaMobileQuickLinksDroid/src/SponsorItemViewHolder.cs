/*
 * Holds the views of a sponsor tile: its container, image, title and tint overlay, with no
 * subtitle.
 */
using Android.Support.Constraints;
using Android.Views;
using Android.Widget;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public class SponsorItemViewHolder : BaseViewHolder
    {
        public ConstraintLayout Container { get; private set; }
        public ImageView ImageView { get; private set; }
        public TextView TitleLabel { get; private set; }

        public View OverlayView { get; private set;}

        public SponsorItemViewHolder(View itemView) : base(itemView)
        {
            this.Container = itemView.FindViewById<ConstraintLayout>(Resource.Id.container);
            this.ImageView = itemView.FindViewById<ImageView>(Resource.Id.imageView);
            this.TitleLabel = itemView.FindViewById<TextView>(Resource.Id.titleTextView);
            this.OverlayView = itemView.FindViewById<View>(Resource.Id.overlayView);
            
            this.PrepareForReuse();
        }

        /// <summary>
        /// Resets tint, image and title at construction and whenever the adapter recycles the
        /// holder, so a reused tile starts blank until it is bound and its image arrives.
        /// </summary>
        public override void PrepareForReuse()
        {
            base.PrepareForReuse();
            
            this.OverlayView.SetBackgroundColor(Android.Graphics.Color.Transparent);
            this.ImageView.SetImageBitmap(null);
            this.TitleLabel.Text = null;
        }
    }
}
