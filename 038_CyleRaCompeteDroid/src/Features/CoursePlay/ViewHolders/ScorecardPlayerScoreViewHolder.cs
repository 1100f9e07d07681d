/*
 * Holds a scorecard row for one player: initials circle, photo, name, score name, score total and
 * score image. Every property calls FindViewById on each read and nothing is cached. The holder
 * itself sets no text and attaches no handlers.
 */
using Android.Views;
using Android.Widget;
using Cylera.AmazingViews.Droid;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class ScorecardPlayerScoreViewHolder : BasicXViewHolder
	{
		public TextCircleView UserInitialsView => ItemView.FindViewById<TextCircleView>(Resource.Id._initialsView);
		public ImageView UserImageView => ItemView.FindViewById<ImageView>(Resource.Id._photoImageView);
        public TextView UserNameLabel => ItemView.FindViewById<TextView>(Resource.Id._userNameLabel);
        public TextView ScoreNameLabel => ItemView.FindViewById<TextView>(Resource.Id._scoreNameLabel);
        public TextView ScoreTotalLabel => ItemView.FindViewById<TextView>(Resource.Id._scoreTotalLabel);
        public ImageView ScoreImageView => ItemView.FindViewById<ImageView>(Resource.Id._scoreImageView);

        public ScorecardPlayerScoreViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
