using CyleRa.Business.Util;
using Cylera.Mobile.TeetimeResult.Droid.Views.CourseDetails;
using Cylera.Mobile.IxraNex.Api;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace CyleRa.Droid
{
    /// <summary>
    /// The course details screen of this app: gallery images come from the configured image
    /// gallery address.
    /// </summary>
    public class CourseDetailsViewFragment : CourseDetailsView
    {
        public override string GetImageUrl(int imgId, ListingsOrCourses listingsOrCourses, ImageResolution quality = ImageResolution.Resolution1080)
            => ImagesUtil.GetImageIxraNexImageGalleryUrl(imgId, quality);

        /// <summary>
        /// A review id of 0 (the facility has none of this golfer's) opens an empty review.
        /// </summary>
        protected override void ShowWriteReview(long facilityId, long reviewId)
        {
            Reviews.WriteReviewActivity.Show(Context, new WriteReviewServiceInfo
            {
                FacilityId = facilityId,
                ReviewId = reviewId == 0 ? (long?)null : reviewId
            });
        }
    }
}
