/*
 * Makes circular image drawables. RoundedShape takes a BitmapDrawable's bitmap, crops it to a
 * centred square with CropSquareBitmap, optionally after scaling, and wraps the result in a
 * RoundedBitmapDrawable marked circular. A drawable that is not a BitmapDrawable gives null.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Graphics.Drawable;
using Android.Content.Res;
using Android.Media;

namespace CyleRa.Mobile.Social.Droid.Util
{
    public static class ImageUtil
    {
        public static RoundedBitmapDrawable RoundedShape(this Drawable drawable, Resources res, int? sizePx = null)
        {
			RoundedBitmapDrawable roundedBitmapDrawable = null;
			
			// A non-BitmapDrawable or a null Bitmap makes this null, so null is returned.
			var bitmap = (drawable as BitmapDrawable)?.Bitmap?.CropSquareBitmap(res, sizePx);
			if (bitmap != null)
			{
				roundedBitmapDrawable = RoundedBitmapDrawableFactory.Create(res, bitmap);
				if (roundedBitmapDrawable != null)
				{
					roundedBitmapDrawable.Circular = true;
				}
			}

			return roundedBitmapDrawable;
        }

        /// <summary>
        /// sizePx is passed through DipToPx, so res must be non-null whenever sizePx is given. The
        /// shorter side is scaled to that size with the aspect ratio kept, then a centred square is
        /// cut.
        /// </summary>
        public static Bitmap CropSquareBitmap(this Bitmap srcBmp, Resources res = null, int? sizePx = null)
        {
            int width = srcBmp.Width;
            int height = srcBmp.Height;
            bool isWidthTheBiggerSide = width >= height;

            Bitmap dstBmp = srcBmp;
            if (sizePx != null)
            {
                int defaultSize = res.DipToPx(sizePx.Value);
                if (isWidthTheBiggerSide)
                {
                    // For example, a 400x300 source with sizePx 100 at density 2 gives defaultSize
                    // 200 and ratio about 1.333, so it is scaled to 266x200.
                    float ratio = (float)width / height;
                    height = defaultSize;
                    width = (int)(defaultSize * ratio);
                }
                else
                {
                    float ratio = (float)height / width;
                    width = defaultSize;
                    height = (int)(defaultSize * ratio);
                }
                // The source bitmap is left intact, so srcBmp stays usable by the caller
                // afterwards.
                dstBmp = ThumbnailUtils.ExtractThumbnail(srcBmp, width, height, ThumnailExtractOptions.None);
            }

            if (isWidthTheBiggerSide)
            {
                // The x offset centres the square on the wider side. Continuing the example, 266/2
                // - 200/2 = 33 gives a 200x200 crop, and an unscaled 400x300 source gives offset
                // 50 and 300x300.
                dstBmp = Bitmap.CreateBitmap(dstBmp, width / 2 - (height / 2), 0, height, height);
            }
            else
            { 
                dstBmp = Bitmap.CreateBitmap(dstBmp, 0, height / 2 - (width / 2), width, width);
            }

            return dstBmp;
        }
    }


}
