using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Holder for the "not at this course" link; tapping it lists the other nearby courses.
    /// </summary>
    public class LandingPageNotAtThisCourseViewHolder : RecyclerView.ViewHolder
    {
        NotAtThisCourseItem item;
        TextView text => ItemView.FindViewById<TextView>(Resource.Id.button);

        public LandingPageNotAtThisCourseViewHolder(View itemView) : base(itemView)
        {
            text.Click += (object e, EventArgs l) =>
            {
                item?.TouchLandingPageItem();
            };
        }

        public void SetUi(NotAtThisCourseItem notAtThisCourseItem)
        {
            item = notAtThisCourseItem;
            text.Text = item.Text;
        }
    }
}
