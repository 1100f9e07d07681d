/*
 * Binds one facility row: the constructor looks up the course name, address and image views once,
 * and SetUi fills them from a facility item. The image is loaded into its view from the item's
 * image path through FFImageLoading.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn
{
    public class PayCheckInFacilityViewHolder : RecyclerView.ViewHolder
    {
        protected TextView courseNameTextView;
        protected TextView courseAddressTextView;
        protected ImageView facilityImage;

        public PayCheckInFacilityViewHolder(View itemView) : base(itemView)
        {
            courseNameTextView = itemView.FindViewById<TextView>(Resource.Id.courseNameTextView);
            courseAddressTextView = itemView.FindViewById<TextView>(Resource.Id.courseAddressTextView);
            facilityImage = itemView.FindViewById<ImageView>(Resource.Id.facilityImageView);
        }

        public virtual void SetUi(PayCheckInFacilityItem item)
        {
            courseNameTextView.Text = item.Name;
            courseAddressTextView.Text = item.Address;
            // Loads the image from ImagePath into the recycled image view through FFImageLoading.
            ImageService.Instance.LoadUrl(item.ImagePath).Into(facilityImage);
        }
    }
}
