/*
 * Builds a summary of a round's side games: a subclass supplies the side-game details, and each
 * game becomes a challenge whose stages each carry a leaderboard fetched from the side-games
 * service. Challenges are built concurrently, and so are the stages within each challenge. Errors
 * inside a challenge, a stage or a leaderboard fetch are caught and turned into null, so the lists
 * returned can contain null entries instead of failing the whole call.
 */
namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    using CyleRa.Compete.Services.CoursePlay.Interfaces;
    using CyleRa.Compete.Services.CoursePlay.Models;
    using CyleRa.Compete.Services.CoursePlay.Util;
    using CyleRa.Compete.Services.GraphApi.Interfaces;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public abstract class BaseRoundSideGamesProvider : IGamesChallengesProvider
    {
        public BaseRoundSideGamesProvider(ISideGamesService sideGamesService)
        {
            this.SideGamesService = sideGamesService ?? throw new ArgumentNullException(nameof(sideGamesService));
        }

        protected abstract Task<IList<CasualPlaySideGameDetail>> GetSideGames();

        protected ISideGamesService SideGamesService { get; }

        public virtual async Task<GamesChallenges> GetRoundSideGames()
        {
            IList<CasualPlaySideGameDetail> model = await this.GetSideGames();

            var models = model;

            // A null list from the subclass means no side games apply, and the whole result is
            // null rather than an empty summary.
            if (models == null)
            {
                 return null;
            }

            // Every challenge task is started before any is awaited, so their service calls
            // overlap; Task.WhenAll returns results in the same order as the input games.
            var gameChallengesTask = new List<Task<GameChallenge>>();

            foreach (CasualPlaySideGameDetail sideGame in models)
            {
                gameChallengesTask.Add(this.GetGameChallenge(sideGame));
            }

            // GetGameChallenge catches its own exceptions, so a failing game shows up as a null
            // element here rather than faulting WhenAll.
            var gameChallenges = await Task.WhenAll(gameChallengesTask);

            var result = new GamesChallenges
            {
                SideGames = gameChallenges?.ToList(),
            };

            return result;
        }

        protected async Task<GameChallenge> GetGameChallenge(CasualPlaySideGameDetail sideGame)
        {
            try
            {
                string gameIconUrl = sideGame?.GetIconUrl();

                // Stages are sorted ascending by StageOrder, and the stage results keep that
                // order. If Stages is null, the foreach throws and the catch returns null for the
                // whole challenge.
                var stages = sideGame?.Stages?.OrderBy(x => x.StageOrder);

                var gameStagesTasks = new List<Task<GameStage>>();

                foreach (var stage in stages)
                {
                    gameStagesTasks.Add(this.GetGameLeaderBoard(sideGame, stage));
                }

                var gameStages = await Task.WhenAll(gameStagesTasks);

                var stagesArray = gameStages;

                // With no side game this falls back to the default value of the format's type.
                var gameFormat = sideGame?.GameFormat ?? default;

                var result = new GameChallenge
                {
                    Name = sideGame?.SideGameTemplateName,
                    GameFormat = gameFormat,
                    GameIconUrl = gameIconUrl,
                    GameStages = stagesArray?.ToList(),
                    ChallengeResults = sideGame?.ChallengeResults,
                };

                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Virtual so a subclass can adjust the built stage after this base version runs.
        /// </summary>
        protected virtual async Task<GameStage> GetGameLeaderBoard(CasualPlaySideGameDetail sideGame, CasualPlaySideGameStage gameStage)
        {
            try
            {
                var leaderBoardEntries = await this.GetLeaderBoardEntries(sideGame, gameStage);

                // Entries are sorted ascending by DisplayOrder; a null entry list stays null.
                var model = leaderBoardEntries?.OrderBy(x => x.DisplayOrder).ToList();

                // Only the side game's first challenge is used. Its stake for this stage is the
                // one whose ReferenceId equals the StageOrder, so stage 2 picks the stake with
                // ReferenceId 2. If no stake matches, the amount is built with a null value.
                var challenge = sideGame?.Challenges?.FirstOrDefault();

                var challengeStake = challenge?.Stakes?.FirstOrDefault(x => x.ReferenceId == gameStage.StageOrder);

                var result = new GameStage
                {
                    Name = sideGame?.SideGameTemplateName,
                    Description = gameStage?.Name,

                    ChallengeAmount = new Golf.Abstractions.Models.Money.Money(challenge?.Currency, challengeStake?.TotalBoughtInAmount),
                    ChallengeStatus = challenge?.Status,

                    LeaderBoardEntries = model,
                };

                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected async Task<IList<CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard.IndividualLeaderBoardEntryBase>> GetLeaderBoardEntries(CasualPlaySideGameBase sideGame, CasualPlaySideGameStage gameStage)
        {
            try
            {
                // A null side game or stage is sent to the service as id 0 or order 0 rather than
                // skipped.
                var sideGameId = sideGame?.CasualPlaySideGameId ?? 0;

                var order = gameStage?.StageOrder ?? 0;

                var result = await this.SideGamesService.GetSideGameLeaderboardsAsync(sideGameId, order);

                return result;
            }
            catch (Exception)
            {
                // A failed fetch still lets the stage be built, just with null leaderboard
                // entries.
                return null;
            }
        }
    }
}
