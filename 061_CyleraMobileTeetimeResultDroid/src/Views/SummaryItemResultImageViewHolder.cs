/*
 * Summary row that also loads the course picture from the item's ImagePath into CourseImage
 * through the FFImageLoading ImageService.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    public class SummaryItemResultImageViewHolder : SummaryItemResultViewHolder
    {
        public ImageView CourseImage => ItemView?.FindViewById<ImageView>(Resource.Id.course_image);

        public bool IsRichMediaOn { get; private set; }

        public SummaryItemResultImageViewHolder(View itemView, int selectableId) : base(itemView, selectableId)
        {
        }
        public override void SetUi(Activity activity, ItemSummaryResult item, int position, bool addMarginTop, bool isRichMediaOn)
        {
            // Forwards true as the rich-media flag to the base whatever value the caller passed,
            // and keeps it in IsRichMediaOn.
            IsRichMediaOn = true;
            base.SetUi(activity, item, position, addMarginTop, IsRichMediaOn);
            ImageService.Instance.LoadUrl(item.ImagePath).Into(CourseImage);
        }
    }
}
