using System.Globalization;

namespace CyleRa.Model
{
    /// <summary>
    /// Addresses of the web site's own pages; their forms come from the app's configuration file.
    /// </summary>
    public static class CyleRaWebConstant
    {
        /// <summary>
        /// The write-a-review page, with {0} for the course id and {1} for the review id.
        /// </summary>
        public static string WriteReviewUrlFormat { get; private set; } = CyleRaAppConfig.GetValue("writeReviewUrlFormat", false);

        /// <summary>
        /// Empty when the configuration names no write-a-review page.
        /// </summary>
        public static string GetWriteReviewUrl(long courseId, long reviewId)
        {
            return string.IsNullOrEmpty(WriteReviewUrlFormat)
                ? string.Empty
                : string.Format(CultureInfo.InvariantCulture, WriteReviewUrlFormat, courseId, reviewId);
        }
    }
}
