/*
 * Concrete live-leaderboard screen. It builds the view model from services resolved through the
 * Locator and offers a launcher that stores the competition id under the key the base class reads
 * in OnCreate.
 */
using Android.App;
using Android.Content;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Social.Media;


namespace CyleRa.Compete.Droid.Features.Competitions.Leaderboard
{
    [Activity]
    public class LiveLeaderboardActivity : BaseLiveLeaderboardActivity
    {
        protected override LiveLeaderboardViewModel CreateViewModel()
        {
            var photoRepository = Locator.Get<IBitmapPhotoRepository>();
            var competitionService = Locator.Get<ICompetitionsService>();
            var competitionLeaderboardService = Locator.Get<ICompetitionLeaderboardsService>();

            return new LiveLeaderboardViewModel(this, competitionService, competitionLeaderboardService, photoRepository);
        }

        public static void ShowLiveLeaderboardActivity(Context context, long competitionId)
        {
            var intent = new Intent(context, typeof(LiveLeaderboardActivity));
            // The extra is written as a long, which matches the GetLongExtra call in the base
            // OnCreate.
            intent.PutExtra(CompetitionIdParamName, competitionId);
            context.StartActivity(intent);
        }
    }
}
