/*
 * Shows one scorecard image, loaded from the application images URL, inside a zoomable layout. The
 * image is requested without caching each time the view is inflated. On each resume, a delayed
 * pass sets the zoom range so that the minimum zoom fits the image's width to the fragment's
 * width, less a 10 px margin, and the maximum is ten times that.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using CyleRa.CoursePlay.Droid;
using CyleRa.CoursePlay.Service;
using CyleRa.Droid.Views.ZoomLayout;
using CyleRa.Model;

namespace CyleRa.Droid.CoursePlayM
{
    public class CourseScorecardFragment : BaseCoursePlayModuleFragment
    {
        private ZoomLayout zoomLayout;
        private ImageView scorecardImage;
        private float minScrollZoom;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.course_scorecard, container, false);
            zoomLayout = view.FindViewById<ZoomLayout>(Resource.Id.zoomLayout);
            scorecardImage = view.FindViewById<ImageView>(Resource.Id.scorecardImage);

            // The image is requested for every newly inflated view, including on recreation.
            LoadScorecardImage();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // CalculateScale reads measured widths, so it runs 300 ms after resume rather than at
            // once.
            scorecardImage.PostDelayed(() => CalculateScale(), 300);
            BaseCoursePlayModuleActivity.SetScreenTitle(this, ScorecardHistoryResource.ScorecardHistoryScreenTitle);
        }

        private async Task LoadScorecardImage()
        {
            var imageUrl = $"{CyleraConfigConstant.ApplicationImagesUrl}/scorecard";
            // CacheType.None makes each load fetch the image again rather than reuse a cached
            // copy.
            ImageService.Instance.LoadUrl(imageUrl)
                                 .WithCache(CacheType.None)
                                 .Into(scorecardImage);
        }


        private void CalculateScale()
        {
            var scorecardWidth = scorecardImage.Width;
            // Example: a view 1090 px wide and an image 2160 px wide give (1090 - 10) / 2160 = 0.5
            // as the minimum and 5.0 as the maximum. The layout then jumps to 0.5 without
            // animation.
            minScrollZoom = (View.Width - 10f) / scorecardWidth;
            var maxScrollZoon = minScrollZoom * 10f;

            zoomLayout.SetMinZoom(minScrollZoom, ZoomType.Zoom);
            zoomLayout.SetMaxZoom(maxScrollZoon, ZoomType.Zoom);
            zoomLayout.ZoomTo(minScrollZoom, false);
        }
    }
}
