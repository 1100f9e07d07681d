using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid;
using CyleRa.Compete.Droid.Common.Scorecard;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Services.CoursePlay.Models;
using Host;
using Xunit;

namespace Tests.CompeteScorecard
{
    [Collection("CompeteLocator")]
    public class ScorecardCellTests
    {
        // A scorecard cell marks a hole's gross score by its score to par: the eagle on green, the
        // birdie's red dot, the bogey's blue square, the double bogey's black dot; par has none.
        [Fact]
        public void A_hole_score_is_marked_by_its_score_to_par()
        {
            var app = ActivityThread.Start(null, typeof(Resource), new[] { Path.Combine(AppHost.FindRoot(), AppHost.PartOf("compete"), "Resources") });
            try
            {
                int? Mark(int toPar) => (new ScorecardScoreItem { Data = new HoleScore { GrossScore = 4 + toPar, GrossToPar = toPar } }
                    .GrossScoreImage.GetImage(app) as ResourceDrawable)?.ResourceId;

                Assert.Equal(Resource.Drawable.on_green, Mark(-2));
                Assert.Equal(Resource.Drawable.red_dot, Mark(-1));
                Assert.Null(Mark(0));
                Assert.Equal(Resource.Drawable.blue_square, Mark(1));
                Assert.Equal(Resource.Drawable.black_dot, Mark(3));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // The guest e-mail sheet that the system restores without its guest and view model closes
        // instead of crashing.
        [Fact]
        public void A_restored_guest_email_sheet_closes()
        {
            var app = ActivityThread.Start(null, typeof(Resource), new[] { Path.Combine(AppHost.FindRoot(), AppHost.PartOf("compete"), "Resources") });
            try
            {
                app.StartActivity(new Intent(app, typeof(AndroidX.AppCompat.App.AppCompatActivity)));
                ActivityThread.RunUntilIdle();
                var sheet = new BaseBottomSheetDialogFragment { Fragment = new GuestPlayerScorecardInfoFragment() };
                sheet.ShowNow(((AndroidX.AppCompat.App.AppCompatActivity)ActivityThread.CurrentActivity).SupportFragmentManager, "EditGuestInfoDialogFragment");
                ActivityThread.RunUntilIdle();

                Assert.DoesNotContain("dialog", ActivityThread.DumpScreen());
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
