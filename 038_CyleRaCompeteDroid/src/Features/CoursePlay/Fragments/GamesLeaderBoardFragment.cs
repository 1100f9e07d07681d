/*
 * Leaderboard fragment for the general case: it plugs a plain GamesLeaderboardViewModel into the
 * shared list setup of the base class, passing itself as view manager together with the photo
 * repository resolved from the Locator.
 */
using Android.OS;

using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class GamesLeaderBoardFragment : BaseScorecardGamesChallenges
    {

        public static GamesLeaderBoardFragment NewInstance()
        {
            var fragment = new GamesLeaderBoardFragment();
            return fragment;
        }

        protected override GamesLeaderboardViewModel CreateViewModel()
        {
            var photoRepository = Locator.Get<IBitmapPhotoRepository>();
            return new GamesLeaderboardViewModel(this, photoRepository);
        }
    }
}
