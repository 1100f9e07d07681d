using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Scores and games of a round from the round history.
    /// </summary>
    [Activity]
    public class ScoresGamesHistoryActivity : ScoresGamesActivity
    {
        public static void StartActivity(Activity activity, IScoresGamesProvider scoresGamesProvider, PlayerRoundDetail playerRound)
        {
            StartActivity(activity, typeof(ScoresGamesHistoryActivity), scoresGamesProvider, playerRound);
        }

        protected PlayerRoundDetail PlayerRound
        {
            get
            {
                Locator.Get<ICoursePlayDataContainer>().TryGet(PlayerRoundKey, out PlayerRoundDetail playerRound);
                return playerRound;
            }
        }

        protected override BaseScoresGamesViewModel CreateViewModel()
        {
            return new ScoresGamesViewModel(this, Locator.Get<IPlayerRoundsService>(), PlayerRound);
        }

        public override BaseRoundScorecardFragment CreateScorecardFragment()
        {
            return RoundScorecardFragment.NewInstance();
        }

        public override BaseScorecardGamesChallenges CreateGamesChallengesFragment()
        {
            return GamesLeaderBoardFragment.NewInstance();
        }
    }
}
