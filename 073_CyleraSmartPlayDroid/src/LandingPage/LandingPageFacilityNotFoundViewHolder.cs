using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Holder shown when no SmartPlay course is found near the device.
    /// </summary>
    public class LandingPageFacilityNotFoundViewHolder : RecyclerView.ViewHolder
    {
        public ImageView ImageBackground => ItemView.FindViewById<ImageView>(Resource.Id.background_layout);
        public ImageView Logo => ItemView.FindViewById<ImageView>(Resource.Id.image);
        TextView title => ItemView.FindViewById<TextView>(Resource.Id.title);
        TextView description => ItemView.FindViewById<TextView>(Resource.Id.description);

        public LandingPageFacilityNotFoundViewHolder(View itemView) : base(itemView)
        {
        }

        public void SetUi(FindCourseInfoItem findCourseInfoItem)
        {
            title.Text = findCourseInfoItem.Title;
            description.Text = findCourseInfoItem.Description;
        }
    }
}
