/*
 * Builds course gallery image URLs from a configured template.
 */
using Cylera.Mobile.TeetimesResult.Models;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.Util
{
    public static class ImagesUtil
    {
        /// <summary>
        /// Builds a gallery image url by img id
        /// </summary>
        /// <param name="imgId">img id</param>
        /// <param name="quality">quality resolution</param>
        public static string GetImageIxraNexImageGalleryUrl(int imgId,
            ImageResolution quality = ImageResolution.Smallest)
        {
            var imageUrlTemplate =
                AppConfigService.Shared?.Config?.Configs?.Search?.IxraNexCourseImageUrlTemplate ?? string.Empty;
            // A missing or empty configured template falls back to the built-in one.
            if (string.IsNullOrEmpty(imageUrlTemplate))
            {
                imageUrlTemplate = "https://images.example/app/courses/image/{0}/{1}.jpg";
            }

            // Slot {0} takes the lowercased resolution name and slot {1} the image id; for
            // example, Smallest and 42 fill them as "smallest" and "42".
            return string.Format(imageUrlTemplate, quality.ToString().ToLower(), imgId);
        }
    }
}
