/*
 * Course search row holder that exposes the base title, subtitle and detail labels under
 * course-specific names for name, address and distance.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.Views;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class CourseSearchItemViewHolder : BasicTitleDetailXViewHolder
    {
        public  TextView NameLabel => TitleLabel;
        public TextView AddressLabel => SubtitleLabel;
        public TextView DistanceLabel => DetailLabel;

        public CourseSearchItemViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
