/*
 * Shows a network image as an ImageView's content. Both overloads set the drawable directly, so
 * the placeholder, the loaded bitmap and each cross-fade transition all replace the view's image
 * in turn.
 */
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using CyleRa.Mobile.ImageService;
using ImageView = Android.Widget.ImageView;

namespace CyleRa.Mobile.NetworkImage.Droid
{
    public class NetworkImageView : BaseNetworkImageView<ImageView>
    {

        public NetworkImageView(ImageView imageView, IBitmapImageService imageService, int drawableId) : base(imageView, imageService, drawableId)
        {
            
        }

        protected override void SetDrawableImage(Drawable drawable)
        {
            View.SetImageDrawable(drawable);
        }

        protected override void SetDrawableImage(TransitionDrawable drawable)
        {
            View.SetImageDrawable(drawable);
        }
    }
}
