/*
 * Binds one stage row in pending side-game results: earnings, position, stage name and to-par
 * value, taken from a PlayerStageResult.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges;
using Splat;
using CyleRa.Compete.Util;
using ColorUtil = CyleRa.Compete.Droid.Util.ColorUtil;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.SideGames
{
    public class PendingResultsStageViewHolder : RecyclerView.ViewHolder
    {
        public TextView EarningsTextView { get; set; }
        public TextView PositionTextView { get; set; }
        public TextView StageNameTextView { get; set; }
        public TextView ToParTextView { get; set; }

        public PendingResultsStageViewHolder(View itemView) : base(itemView)
        {
            EarningsTextView = itemView.FindViewById<TextView>(Resource.Id.earningsTextView);
            PositionTextView = itemView.FindViewById<TextView>(Resource.Id.positionTextView);
            StageNameTextView = itemView.FindViewById<TextView>(Resource.Id.stageNameTextView);
            ToParTextView = itemView.FindViewById<TextView>(Resource.Id.toParTextView);
        }

        public void SetUI(PlayerStageResult stageResult)
        {
            EarningsTextView.Text = stageResult.NetEarningsValue;
            // Positive net earnings use the hex color. Zero or negative amounts are shown in
            // black.
            EarningsTextView.SetTextColor(stageResult.NetEarnings.Amount > 0 ? ColorUtil.GetColorFromHex("#059669").ToNative() : Color.Black);
            // A null position is shown as blank.
            PositionTextView.Text = stageResult.Position ?? "";
            StageNameTextView.Text = stageResult.StageName;
            ToParTextView.Text = stageResult.ToParValue;
        }
    }
}
