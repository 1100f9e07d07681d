using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Services.CoursePlay.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Shares the active round's scorecard link through the platform's share sheet.
    /// </summary>
    [Activity]
    public class ShareRoundActivity : BaseXActivity
    {
        protected TextView ShareButton;

        public static void Show(Activity activity)
        {
            activity?.StartActivity(new Intent(activity, typeof(ShareRoundActivity)));
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_share_round);

            var roundGame = Locator.Get<IRoundGameManager>().RoundGame;
            FindViewById<TextView>(Resource.Id.titleLabel).Text = "Share round";
            FindViewById<TextView>(Resource.Id.subtitleLabel).Text = roundGame?.GolfCourse?.CourseName;

            ShareButton = FindViewById<TextView>(Resource.Id.shareButton);
            ShareButton.Text = "Share";
            ShareButton.Click += ShareButtonClick;
        }

        protected void ShareButtonClick(object sender, EventArgs e)
        {
            var scorecardId = Locator.Get<IRoundGameManager>().RoundGame?.PlayerRounds?.SharedScorecardId;
            var sendIntent = new Intent(Intent.ActionSend);
            sendIntent.SetType("text/plain");
            sendIntent.PutExtra(Intent.ExtraText, $"https://compete.example/shared-scorecard/{scorecardId}/updated");
            StartActivity(Intent.CreateChooser(sendIntent, "Share round"));
        }
    }
}
