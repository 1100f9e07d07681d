/*
 * Row holder for adding a golf player; it passes true to the clickable base and exposes a title
 * label that is looked up on each access.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.ViewHolders;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class RoundSetupAddGolfPlayerViewHolder : ClickableViewHolder
	{
		public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id._titleLbl);

        public RoundSetupAddGolfPlayerViewHolder(View itemView) : base(itemView, true)
        {

        }
    }
}
