using Android.App;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Scores and games of a round someone else scored for the user, who accepts or deletes it.
    /// </summary>
    [Activity]
    public class PastScoresGamesActivity : ScoresGamesActivity, IPastScoresGamesViewManager
    {
        public static void StartActivity(Activity activity, IScoresGamesProvider scoresGamesProvider, PlayerRoundDetail playerRound)
        {
            StartActivity(activity, typeof(PastScoresGamesActivity), scoresGamesProvider, playerRound);
        }

        /// <summary>
        /// The outing round's scores are those of its player round.
        /// </summary>
        public static void StartActivity(Activity activity, IScoresGamesProvider scoresGamesProvider, PlayerRoundDetail playerRound, int outingRoundId)
        {
            StartActivity(activity, typeof(PastScoresGamesActivity), scoresGamesProvider, playerRound);
        }

        protected PastScoresGamesViewModel PastViewModel => ViewModel as PastScoresGamesViewModel;

        protected Button AcceptBtn { get; set; }
        protected Button DeleteBtn { get; set; }

        protected override BaseScoresGamesViewModel CreateViewModel()
        {
            Locator.Get<ICoursePlayDataContainer>().TryGet(PlayerRoundKey, out PlayerRoundDetail playerRound);
            return new PastScoresGamesViewModel(this, Locator.Get<IPlayerRoundsService>(), playerRound);
        }

        protected override void SetupView()
        {
            base.SetupView();

            FindViewById<View>(Resource.Id.scoresGames_pastActions).Visibility = ViewStates.Visible;
            AcceptBtn = FindViewById<Button>(Resource.Id.scoresGames_acceptBtn);
            AcceptBtn.Click += (sender, e) => PastViewModel.AcceptScorecardAsync();
            DeleteBtn = FindViewById<Button>(Resource.Id.scoresGames_deleteBtn);
            DeleteBtn.Text = TextResource.DialogActionDelete;
            DeleteBtn.Click += (sender, e) => PastViewModel.DeleteScorecardAsync();
        }

        public override BaseRoundScorecardFragment CreateScorecardFragment()
        {
            return RoundScorecardFragment.NewInstance();
        }

        public override BaseScorecardGamesChallenges CreateGamesChallengesFragment()
        {
            return GamesLeaderBoardFragment.NewInstance();
        }

        public void CloseScoresGamesView()
        {
            Finish();
        }
    }
}
