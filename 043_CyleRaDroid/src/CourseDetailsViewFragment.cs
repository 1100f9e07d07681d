using CyleRa.Business.Util;
using Cylera.Mobile.TeetimeResult.Droid.Views.CourseDetails;
using Cylera.Mobile.IxraNex.Api;
using Cylera.Mobile.TeetimesResult.Models;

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
    }
}
