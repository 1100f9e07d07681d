/*
 * Helpers for opening links and showing web images. TryOpenNativeInnerWebview adds the privacy
 * service's consent query to a URL and opens it in a Custom Tab tinted with the app's primary
 * color. LoadImageBitmapInto downloads the image through GetImageBitmapFromUrl on a pool thread
 * and posts the result back to the image view. The two grayscale helpers add or clear a
 * zero-saturation color filter on an image view.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Widget;
using AndroidX.Browser.CustomTabs;
using AndroidX.Core.Content;
using CyleRa.Compete.Bootstrapping;

namespace CyleRa.Compete.Droid.Util
{
    public static class UrlUtil
    {
        public static void TryOpenNativeInnerWebview(this Context context, string url)
        {
            // A null context or a blank URL is ignored without error.
            if (context != null && !string.IsNullOrWhiteSpace(url))
            {
                var privacyService = Locator.Get<Business.Privacy.IPrivacyService>();
                // The consent string is added before parsing, so the page that opens receives what
                // the privacy service builds for its CategoryIDs.
                url = privacyService.GetQueryConsentString(url, privacyService.CategoryIDs);
                var uriUrl = Android.Net.Uri.Parse(url);

                if (uriUrl == null)
                {
                    return;
                }
                // The primary color is used for the navigation bar, the toolbar and the secondary
                // toolbar, and this color set is registered only for the dark color scheme.
                int color = ContextCompat.GetColor(context, Resource.Color.colorPrimary);
                var builder = new CustomTabsIntent.Builder();
                var navigationBarColor = new CustomTabColorSchemeParams.Builder();
                var navigationBar = navigationBarColor.SetNavigationBarColor(color).SetToolbarColor(color).SetSecondaryToolbarColor(color).Build();
                builder.SetColorSchemeParams(CustomTabsIntent.ColorSchemeDark, navigationBar);
                var customTabsIntent = builder.Build();
                customTabsIntent.LaunchUrl(context, uriUrl);
            }
        }

        /// <summary>
        /// Downloads off the UI thread and sets the bitmap back on it, only if isCurrent still
        /// holds by then; onSet runs after the bitmap is set. Nothing is set when no bitmap comes back.
        /// </summary>
        public static void LoadImageBitmapInto(ImageView image, string url, Func<bool> isCurrent, Action onSet = null)
        {
            Task.Run(() =>
            {
                var bitmap = GetImageBitmapFromUrl(url);
                if (bitmap != null)
                {
                    image.Post(() =>
                    {
                        // isCurrent is checked on the UI thread at the moment of setting, so a
                        // view that has been reused for another item in the meantime keeps its
                        // newer image.
                        if (isCurrent())
                        {
                            image.SetImageBitmap(bitmap);
                            onSet?.Invoke();
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Returns null for a null or empty URL, an empty download or any exception. The download
        /// blocks the calling thread, which is why LoadImageBitmapInto calls this inside Task.Run.
        /// </summary>
        public static Bitmap GetImageBitmapFromUrl(string url)
        {
            Bitmap imageBitmap = null;

            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    using (WebClient webClient = new WebClient())
                    {
                        byte[] imageBytes = webClient.DownloadData(url);
                        if (imageBytes != null && imageBytes.Length > 0)
                        {
                            // DecodeByteArray gives null when the bytes are not a decodable image,
                            // and that null is what gets returned.
                            imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                        }
                    }
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Issue with getting bitmap from URL");
            }

            return imageBitmap;
        }

        public static void AddGrayscaleToImageView(ImageView imageView)
        {
            ColorMatrix matrix = new ColorMatrix();
            // Saturation 0 maps every pixel to its gray level and keeps its alpha.
            matrix.SetSaturation(0);

            ColorMatrixColorFilter filter = new ColorMatrixColorFilter(matrix);
            imageView.SetColorFilter(filter);
        }

        public static void RemoveGrayscaleToImageView(ImageView imageView)
        {
            // Clears any color filter on the view, not only one set by AddGrayscaleToImageView.
            imageView.ClearColorFilter();
        }
    }
}
