/*
 * Loads a URL into an image view through FFImageLoading with an optional cache duration.
 */
using Android.Widget;
using FFImageLoading;
using System;

namespace CyleRa.Droid.Util
{
    public static class ImageLoader
    {

        public static void LoadImage(this ImageView image, string url, TimeSpan? cacheDuration = null)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                // The placeholder first hides any earlier image; a blank URL changes nothing.
                image.SetImageResource(CyleRa.CoursePlay.Droid.Resource.Drawable.empty_image);
                ImageService.Instance.LoadUrl(url, cacheDuration).Into(image);
            }
        }
    }
}
