/*
 * Holds the round setup's competition header: location image, date, location, name, game format
 * and host labels. Each property calls FindViewById on every read, so a missing id shows up as
 * null only when that property is read.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.Views;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class RoundSetupCompetitionHeaderViewHolder : BasicXViewHolder
	{
		public ImageView LocationImageView => ItemView.FindViewById<ImageView>(Resource.Id._locationImageView);
		public TextView DateLabel => ItemView.FindViewById<TextView>(Resource.Id._dateLbl);
        public TextView LocationLabel => ItemView.FindViewById<TextView>(Resource.Id._locationLbl);
        public TextView NameLabel => ItemView.FindViewById<TextView>(Resource.Id._nameLbl);
        public TextView GameFormatLabel => ItemView.FindViewById<TextView>(Resource.Id._gameFormatLabel);
        public TextView HostedByLabel => ItemView.FindViewById<TextView>(Resource.Id._hostedByLabel);

        public RoundSetupCompetitionHeaderViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
