/*
 * Course search row holder that exposes the base holder's title, subtitle and detail labels under
 * the names NameLabel, AddressLabel and DistanceLabel.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.Views;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class CourseSearchItemViewHolder : BasicTitleDetailXViewHolder
    {
        public TextView NameLabel => TitleLabel;
        public TextView AddressLabel => SubtitleLabel;
        public TextView DistanceLabel => DetailLabel;

        public CourseSearchItemViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
