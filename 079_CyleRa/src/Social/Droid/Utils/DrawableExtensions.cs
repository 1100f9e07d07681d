using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace CyleRa.Social.Droid.Utils
{
    public static class DrawableExtensions
    {
        /// <summary>
        /// A bitmap drawable scaled down, keeping its aspect ratio, to fit maxWidth x maxHeight
        /// pixels; one that fits already, or that holds no bitmap, comes back as it is.
        /// </summary>
        public static Drawable MaxResize(this Drawable drawable, Resources resources, int maxWidth, int maxHeight)
        {
            var bitmap = (drawable as BitmapDrawable)?.Bitmap;
            if (bitmap == null || bitmap.Width <= 0 || bitmap.Height <= 0)
            {
                return drawable;
            }

            var scale = Math.Min((float)maxWidth / bitmap.Width, (float)maxHeight / bitmap.Height);
            if (scale >= 1f)
            {
                return drawable;
            }

            var scaled = Bitmap.CreateScaledBitmap(bitmap, Math.Max(1, (int)(bitmap.Width * scale)), Math.Max(1, (int)(bitmap.Height * scale)), true);
            return new BitmapDrawable(resources, scaled);
        }
    }
}
