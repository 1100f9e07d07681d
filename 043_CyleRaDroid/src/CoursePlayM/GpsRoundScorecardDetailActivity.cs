/*
 * Shows a round's scorecard in detail. Start packs the scorecard into a bundle with the base
 * class's GetScorecardBundle, sets it as intent extras and launches this activity. The activity
 * supplies its image and sponsor services through Locator and applies the toolbar styles after the
 * base setup.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using CyleRa.Business;
using CyleRa.CoursePlay.Droid;
using CyleRa.CoursePlay.Droid.RoundScoring;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.SponsorCofigs;
using CyleRa.Mobile.ImageService;

namespace CyleRa.Droid.CoursePlayM
{
    /// <summary>
    /// Handling screen size and orientation changes here means rotating the device does not destroy
    /// and recreate the activity.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class GpsRoundScorecardDetailActivity : GpsBaseRoundScorecardDetailActivity
    {
        public override IGolferImageService GolferImageService => Locator.Get<IGolferImageService>();
        public override ICoursePlaySponsorConfigService SponsorConfigService => Locator.Get<ICoursePlaySponsorConfigService>();

        public static void Start(Context context, BaseScorecard scorecard)
        {
            var bundle = GetScorecardBundle(scorecard);
            var i = new Intent(context, typeof(GpsRoundScorecardDetailActivity));
            i.PutExtras(bundle);
            context.StartActivity(i);
        }

        public override string OnImageView(string ballName)
        {
            return base.OnImageView(ballName);
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActivityUtil.SetPrimaryStylesWithToolBar(null, this);
        }
    }
}
