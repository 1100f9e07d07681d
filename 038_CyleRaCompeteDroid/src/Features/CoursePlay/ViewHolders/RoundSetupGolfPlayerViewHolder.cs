/*
 * Golf player row for round setup that adds an initials circle, looked up on every access, to the
 * base holder's title and detail labels.
 */
using Android.Views;
using Android.Widget;
using Cylera.AmazingViews.Droid;
using CyleRa.Compete.Droid.Views;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class RoundSetupGolfPlayerViewHolder : BasicTitleDetailXViewHolder
    {
        public TextCircleView UserInitialsView => ItemView.FindViewById<TextCircleView>(Resource.Id._initialsView);

        public RoundSetupGolfPlayerViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
