/*
 * In-round variant of the leaderboard fragment: it supplies a GamesLeaderboardInRoundViewModel,
 * which also receives the round scoring service from the Locator. The base class stores it as a
 * GamesLeaderboardViewModel, so list setup, busy handling and disposal are shared with the general
 * leaderboard.
 */
using Android.OS;

using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class GamesLeaderBoardInRoundFragment : BaseScorecardGamesChallenges
    {

        public static GamesLeaderBoardInRoundFragment NewInstance()
        {
            var fragment = new GamesLeaderBoardInRoundFragment();
            return fragment;
        }

        protected override GamesLeaderboardViewModel CreateViewModel()
        {
            var photoRepository = Locator.Get<IBitmapPhotoRepository>();
            var roundScoringService = Locator.Get<ICompeteRoundScoringService>();
            return new GamesLeaderboardInRoundViewModel(this, photoRepository, roundScoringService);
        }
    }
}
