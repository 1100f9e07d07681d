namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    using CyleRa.Compete.Services.CoursePlay.Models;
    using CyleRa.Compete.Services.GraphApi.Interfaces;
    using CyleRa.Compete.Services.ScoringEngine.Util;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Side games come only from the shared scorecard of a group-scored round. Any other round
    /// yields no side games.
    /// </summary>
    public class PlayerRoundSideGamesProvider : BaseRoundSideGamesProvider
    {
        public PlayerRoundSideGamesProvider(
            ISideGamesService sideGamesService,
            IPlayerRoundsService roundsService,
            PlayerRoundDetail playerRound)
            : base(sideGamesService)
        {
            this.PlayerRound = playerRound ?? throw new ArgumentNullException(nameof(playerRound));
            this.RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
        }

        protected virtual PlayerRoundDetail PlayerRound { get; }

        protected IPlayerRoundsService RoundsService { get; }

        protected override async Task<IList<CasualPlaySideGameDetail>> GetSideGames()
        {
            var sharedScorecard = await this.GetSharedScorecard();

            if (sharedScorecard != null)
            {
                var sideGames = await this.SideGamesService.GetSideGamesAsync(sharedScorecard.SideGameIds);

                return sideGames;
            }

            // No shared scorecard gives null, which makes GetRoundSideGames return null as well.
            return null;
        }

        protected override async Task<GameStage> GetGameLeaderBoard(CasualPlaySideGameDetail sideGame, CasualPlaySideGameStage gameStage)
        {
            var gameLeaderboard = await base.GetGameLeaderBoard(sideGame, gameStage);

            // A stage that failed in the base class stays null.
            if (gameLeaderboard != null)
            {
                // Only a status that is present gets replaced; a stage with no challenge keeps a
                // null status.
                if (gameLeaderboard.ChallengeStatus.HasValue)
                {
                    // UI has slightly different statuses to want to display. And shared scorecards don't report a challenge status
                    // so this just hard codes a status to be displayed that is true every time you're in a group scoring round.
                    // The other option would be to create a new status that is "is part of a group round" but that seems like a lot
                    // of work to switch everything over to that status for this scenario.
                    gameLeaderboard.ChallengeStatus = ChallengeStatus.BankRollReturned;
                }
            }

            return gameLeaderboard;
        }

        protected async Task<SharedScorecard> GetSharedScorecard()
        {
            // Both group scoring and a SharedScorecardId are required. If either is missing, no
            // scorecard is fetched.
            if (this.PlayerRound.IsGroupScoring())
            {
                if (this.PlayerRound.SharedScorecardId.HasValue)
                {
                    var sharedScorecard = await this.RoundsService.GetSharedScorecardAsync(this.PlayerRound.SharedScorecardId.Value);
                    return sharedScorecard;
                }
            }

            return null;
        }
    }
}
