/*
 * A filter manager that only loads an image from a URL into the view's imageView. It holds no
 * filter state, so applying and resetting do nothing.
 */
using Android.Views;
using Android.Widget;
using FFImageLoading;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    public class CustomImageFilterManager : BaseFilterManager
    {
        protected string url;

        protected ImageView ImageView => view.FindViewById<ImageView>(Resource.Id.imageView);

        public CustomImageFilterManager(View view, string url) : base(view)
        {
            this.url = url;
        }

        public override void ApplyFilters()
        {
        }

        public override void Initialize(bool registerEvent = true)
        {
            // A null, empty or whitespace URL leaves the image view untouched.
            if (!string.IsNullOrWhiteSpace(url))
            {
                ImageService.Instance
                    .LoadUrl(url)
                    .Into(ImageView);
            }

        }

        public override void Reset()
        {
        }
    }
}
