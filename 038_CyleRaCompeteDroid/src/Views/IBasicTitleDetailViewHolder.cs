/*
 * Adds an image view and title, subtitle and detail labels to the basic view holder.
 */
using Android.Widget;

namespace CyleRa.Compete.Droid.Views
{
    public interface IBasicTitleDetailViewHolder : IBasicViewHolder
    {
        ImageView ImageView { get; }
        TextView TitleLabel { get; }
        TextView SubtitleLabel { get; }
        TextView DetailLabel { get; }
    }
}
