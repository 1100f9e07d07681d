/*
 * Shows a network image as the left compound drawable of a TextView. The base class does the
 * loading, placeholder and cross-fade, and this class only places each drawable.
 */
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using CyleRa.Mobile.ImageService;
using Android.Widget;

namespace CyleRa.Mobile.NetworkImage.Droid
{
    class NetworkImageTextView : BaseNetworkImageView<TextView>
    {
        public NetworkImageTextView(TextView textView, IBitmapImageService imageService, int drawableId) : base(textView, imageService, drawableId)
        {
        }

        protected override void SetDrawableImage(Drawable drawable)
        {
            // Intrinsic bounds size the drawable from its own dimensions, and the top, right and
            // bottom slots are cleared.
            View.SetCompoundDrawablesWithIntrinsicBounds(drawable, null, null, null);
        }

        protected override void SetDrawableImage(TransitionDrawable drawable)
        {
            View.SetCompoundDrawablesWithIntrinsicBounds(drawable, null, null, null);
        }
    }
}
