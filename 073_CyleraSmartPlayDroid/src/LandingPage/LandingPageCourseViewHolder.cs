using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Holder for the course card: name, address, image, whether SmartPlay ordering is on here,
    /// and the "not at this course" link when other courses are near.
    /// </summary>
    public class LandingPageCourseViewHolder : RecyclerView.ViewHolder
    {
        CourseGeneralInfoItem item;
        TextView courseName => ItemView.FindViewById<TextView>(Resource.Id.course_name);
        TextView courseAddress => ItemView.FindViewById<TextView>(Resource.Id.course_address);
        ImageView courseImage => ItemView.FindViewById<ImageView>(Resource.Id.course_image);
        TextView title => ItemView.FindViewById<TextView>(Resource.Id.title);
        TextView message => ItemView.FindViewById<TextView>(Resource.Id.message);
        TextView notAtThisCourse => ItemView.FindViewById<TextView>(Resource.Id.button);

        public LandingPageCourseViewHolder(View itemView) : base(itemView)
        {
            notAtThisCourse.Click += (object e, EventArgs l) =>
            {
                item?.NotAtThisCourseItem?.TouchLandingPageItem();
            };
        }

        public void SetUi(CourseGeneralInfoItem courseGeneralInfoItem)
        {
            item = courseGeneralInfoItem;
            courseName.Text = item.CourseName;
            courseAddress.Text = item.Address;
            ImageService.Instance.LoadUrl(item.ImagePath).Into(courseImage);
            title.Text = item.SmartPlayEnabledTitle;
            message.Text = item.SmartPlayEnabledMessage;
            message.SetTextColor(new Android.Graphics.Color(item.MessageColor.ToArgb()));
            notAtThisCourse.Visibility = item.NotAtThisCourseItem != null ? ViewStates.Visible : ViewStates.Gone;
            notAtThisCourse.Text = item.NotAtThisCourseItem?.Text;
        }
    }
}
