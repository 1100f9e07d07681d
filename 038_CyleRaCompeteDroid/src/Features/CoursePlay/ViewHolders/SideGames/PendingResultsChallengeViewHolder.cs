using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Splat;
using ColorUtil = CyleRa.Compete.Droid.Util.ColorUtil;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.SideGames
{
    /// <summary>
    /// Row naming one side game on a player's card, above that game's stage rows.
    /// </summary>
    public class PendingResultsChallengeViewHolder : RecyclerView.ViewHolder
    {
        public TextView ChallengeNameTextView { get; set; }
        public TextView EarningsTextView { get; set; }
        public TextView ToParHeaderTextView { get; set; }
        public ImageView ChallengeIconImageView { get; set; }

        public PendingResultsChallengeViewHolder(View itemView) : base(itemView)
        {
            ChallengeNameTextView = itemView.FindViewById<TextView>(Resource.Id.challengeNameTextView);
            EarningsTextView = itemView.FindViewById<TextView>(Resource.Id.earningsTextView);
            ToParHeaderTextView = itemView.FindViewById<TextView>(Resource.Id.toParHeaderTextView);
            ChallengeIconImageView = itemView.FindViewById<ImageView>(Resource.Id.challengeIconImageView);
        }

        public void SetUI(string challengeName, string netEarnings, bool isPositive, string toParHeaderText, string gameIconUrl)
        {
            ChallengeNameTextView.Text = challengeName;
            EarningsTextView.Text = netEarnings;
            EarningsTextView.SetTextColor(isPositive ? ColorUtil.GetColorFromHex("#059669").ToNative() : Color.Black);
            ToParHeaderTextView.Text = toParHeaderText;

            if (!string.IsNullOrWhiteSpace(gameIconUrl))
            {
                ImageService.Instance.LoadUrl(gameIconUrl).Transform(new CircleTransformation()).Into(ChallengeIconImageView);
            }
        }
    }
}
