/*
 * Starts a golf round either by building it from a setup service or by reloading an existing one,
 * and returns a RoundContext with the course, hole features, player rounds, side games, challenges
 * and competition. For a new round, CreateNewRound checks the setup token and then runs six steps
 * in a fixed order through an OperationStepper. Each step reads what the earlier steps stored on
 * the shared context, and that context lives in an instance field between calls. Resuming builds a
 * fresh context and calls four loaders directly: player rounds first, then course data, side games
 * and the competition, because each later loader reads what the player round load stored. Every
 * remote failure inside a step is rethrown as a RoundStartException that carries the step's error
 * kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Services.ScoringEngine.Services
{
    public class RoundStartService : IRoundStartService
    {
        /// <summary>
        /// Steps of CreateNewRound, numbered from 1 and listed in the order they are run.
        /// </summary>
        public enum StartRoundStep
        {
            GetGolfCourseData = 1,
            CreatePlayerRound,
            CreateSideGames,
            CreateChallenges,
            ActivateChallenges,
            LinkCompetition
        }

        protected IPlayerRoundsService RoundsService { get; }

        protected IGolfCoursesService CoursesService { get; }

        protected ISideGamesService SideGamesService { get; }

        protected ISideGameChallengesService ChallengesService { get; }

        protected ICompetitionsService CompetitionsService { get; }

        protected ICompetitionScorecardsService ScorecardsService { get; }

        /// <summary>
        /// Runs the StartRoundStep steps. It is kept on the instance, not made per call, and is
        /// reset only when the setup token changes or when a round finishes being created.
        /// </summary>
        private OperationStepper<StartRoundStep> StartRoundStepper { get; }

        /// <summary>
        /// Setup token seen on the last CreateNewRound call. It is null before the first call and
        /// again after a successful creation.
        /// </summary>
        private int? RoundSetupToken { get; set; }

        /// <summary>
        /// Context of a creation still in progress. It survives a failed CreateNewRound, so a later
        /// call with the same setup token keeps filling the same object instead of a new one.
        /// </summary>
        private RoundContext RoundContext { get; set; }

        public RoundStartService(IPlayerRoundsService roundsService,
                                 IGolfCoursesService coursesService,
                                 ISideGamesService sideGamesService,
                                 ISideGameChallengesService challengesService,
                                 ICompetitionsService competitionsService,
                                 ICompetitionScorecardsService scorecardsService)
        {
            RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
            CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
            SideGamesService = sideGamesService ?? throw new ArgumentNullException(nameof(sideGamesService));
            ChallengesService = challengesService ?? throw new ArgumentNullException(nameof(challengesService));
            CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
            ScorecardsService = scorecardsService ?? throw new ArgumentNullException(nameof(scorecardsService));

            StartRoundStepper = new OperationStepper<StartRoundStep>();
        }

        /// <summary>
        /// Creates the new round asynchronous.
        /// </summary>
        /// <param name="roundSetupService">Round setup service.</param>
        /// <returns>Returns a RoundContext object filled with the created player round info.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public async Task<RoundContext> CreateNewRound(IRoundSetupService roundSetupService)
        {
            if (roundSetupService == null)
            {
                throw new ArgumentNullException(nameof(roundSetupService));
            }

            // Validation comes before the token check, so an invalid setup leaves the stored
            // token, context and stepper untouched.
            roundSetupService.ValidateRoundSetup();

            // A changed token means the setup itself changed. The context and stepper left from an
            // earlier, unfinished attempt are thrown away so the new setup is not mixed with old
            // results.
            if (CheckRoundSetupToken(roundSetupService))
            {
                RoundContext = null;
                StartRoundStepper.Reset();
            }

            // Reuses the context left by a failed attempt with the same token, or creates one and
            // stores it on the instance.
            var roundContext = RoundContext ?? (RoundContext = new RoundContext());

            // The order matters: side games need the shared scorecard id from the player rounds,
            // challenges need the side games, and activation needs the created challenges.
            await StartRoundStepper.RunStep(StartRoundStep.GetGolfCourseData, () => GetGolfCourseData(roundContext, roundSetupService));
            await StartRoundStepper.RunStep(StartRoundStep.CreatePlayerRound, () => CreatePlayerRounds(roundContext, roundSetupService));
            await StartRoundStepper.RunStep(StartRoundStep.CreateSideGames, () => CreateSideGames(roundContext, roundSetupService));
            await StartRoundStepper.RunStep(StartRoundStep.CreateChallenges, () => CreateChallenges(roundContext, roundSetupService));
            await StartRoundStepper.RunStep(StartRoundStep.ActivateChallenges, () => ActivateChallenges(roundContext, roundSetupService));
            await StartRoundStepper.RunStep(StartRoundStep.LinkCompetition, () => LinkCompetitionToRound(roundContext, roundSetupService));

            // Clearing the state only after all steps succeed means the next call begins a new
            // round. If any step throws, these lines are skipped and the partial state stays for a
            // retry.
            RoundContext = null;
            RoundSetupToken = null;
            StartRoundStepper.Reset();

            return roundContext;
        }

        /// <summary>
        /// Resumes the existing round asynchronous.
        /// </summary>
        /// <param name="playerRoundId">Player round identifier.</param>
        /// <param name="competitionId">Competition Identifier</param>
        /// <returns>The existing round asynchronous.</returns>
        public async Task<RoundContext> ResumeExistingRound(int playerRoundId, int? competitionId)
        {
            // Unlike CreateNewRound, this uses a local context and neither the stepper nor the
            // token, so it never touches a creation that is in progress.
            var roundContext = new RoundContext();

            // Must run first: the next two calls read PlayerRounds from the context and fail or do
            // nothing without it.
            await ResumePlayerRounds(roundContext, playerRoundId, competitionId);

            await GetGolfCourseData(roundContext);

            await ResumeSideGames(roundContext);

            // With a null competitionId the context's Competition is left unset.
            await GetCompetitionDetail(roundContext, competitionId);

            return roundContext;
        }

        /// <summary>
        /// Stores the incoming token and reports whether it differs from the one seen before.
        /// Example: first call with token 7 stores 7 and returns false; another call with 7 returns
        /// false; a call with 9 stores 9 and returns true. A first call never asks for a restart.
        /// </summary>
        protected bool CheckRoundSetupToken(IRoundSetupService roundSetupService)
        {
            var restartRequired = false;
            var roundSetupToken = roundSetupService.GetRoundSetupToken();

            if (RoundSetupToken != null)
            {
                restartRequired = RoundSetupToken.Value != roundSetupToken;
            }

            if (restartRequired || RoundSetupToken == null)
            {
                RoundSetupToken = roundSetupToken;
            }

            // If restart required then we need to restart player round
            return restartRequired;
        }

        #region Private Methods

        /// <summary>
        /// Gets the golf course data.
        /// </summary>
        /// <returns>The golf course data.</returns>
        /// <param name="roundContext">Round context.</param>
        /// <param name="roundSetupService">Round setup service.</param>
        protected async Task GetGolfCourseData(RoundContext roundContext, IRoundSetupService roundSetupService)
        {
            // With no course selected, the lookup still runs with id 0, and the null check below
            // then throws GetGolfCourseData.
            var golfCourse = roundSetupService.SelectedGolfCourse;
            var holeFeatures = await CoursesService.GetGolfCourseHoleFeaturesAsync(golfCourse?.CourseId ?? 0);

            if (golfCourse == null || holeFeatures == null)
            {
                throw new RoundStartException(RoundStartError.GetGolfCourseData);
            }

            // The context is written only after both the course and its hole features are present,
            // so a failed step leaves the earlier values in place.
            roundContext.GolfCourse = golfCourse;
            roundContext.HoleFeatures = holeFeatures;
        }

        protected async Task CreatePlayerRounds(RoundContext roundContext, IRoundSetupService roundSetupService)
        {
            // A null result becomes a RoundStartException. A result whose PlayerRound is null
            // still passes here, and later steps check for it themselves.
            var playerRounds = await CreatePlayerRounds(roundSetupService);
            playerRounds = playerRounds ?? throw new RoundStartException(RoundStartError.CreatePlayerRound);

            roundContext.PlayerRounds = playerRounds;
            // The selected competition is recorded here already. LinkCompetitionToRound sets it
            // again only after the link call succeeds.
            roundContext.Competition = roundSetupService.SelectedCompetition;
        }

        protected async Task CreateSideGames(RoundContext roundContext, IRoundSetupService roundSetupService)
        {
            var sharedScorecard = roundContext.PlayerRounds?.SharedScorecardId;
            var handicapPercentage = roundSetupService.HandicapPercentage;
            var sideGameTemplates = roundSetupService.SideGameTemplates;

            // With no shared scorecard or no templates, no side games are created and any
            // SideGames already on the context stay as they are.
            if (sharedScorecard != null && sideGameTemplates != null)
            {
                // Create the side games
                var sideGames = await CreateSideGames(sharedScorecard.Value, handicapPercentage, sideGameTemplates);
                roundContext.SideGames = sideGames;
            }
        }

        protected async Task CreateChallenges(RoundContext roundContext, IRoundSetupService roundSetupService)
        {
            var sideGames = roundContext.SideGames;
            var challengeConfigurations = roundSetupService.SideGameChallenges;

            // Does nothing unless side games were stored by the earlier step and the setup has
            // challenge configurations.
            if (sideGames != null && challengeConfigurations != null)
            {
                // Create the side games challenges
                var challenges = await CreateChallenges(sideGames, challengeConfigurations);
                roundContext.Challenges = challenges;
            }
        }

        protected async Task ActivateChallenges(RoundContext roundContext, IRoundSetupService setupService)
        {
            var challenges = roundContext.Challenges;

            if (challenges != null)
            {
                // Accepts the stakes of every created challenge at once. WhenAll fails if any one
                // acceptance fails.
                var tasks = challenges?.Select(x => ChallengesService.AcceptSideGameChallengeStakesAsync(x));

                await Task.WhenAll(tasks);
            }
        }

        protected async Task LinkCompetitionToRound(RoundContext roundContext, IRoundSetupService roundSetupService)
        {
            var playerRounds = roundContext.PlayerRounds;
            var competition = roundSetupService.SelectedCompetition;

            // Linking is skipped when there is no main player round or no competition is selected,
            // so the step succeeds without a competition.
            if (playerRounds?.PlayerRound != null &&
                competition != null)
            {
                // And this player round to the competition
                await LinkPlayerRoundToCompetition(playerRounds.PlayerRound, competition);
                roundContext.Competition = competition;
            }
        }

        protected async Task ResumePlayerRounds(RoundContext roundContext, int playerRoundId, int? competitionId)
        {
            // The competition id is passed along to the lookup. A result with no main PlayerRound
            // is treated as a failed round load.
            var playerRounds = await RoundsService.GetPlayerRoundsAsync(playerRoundId, competitionId);
            var playerRound = playerRounds?.PlayerRound;

            if (playerRound == null)
            {
                throw new RoundStartException(RoundStartError.CreatePlayerRound);
            }

            roundContext.PlayerRounds = playerRounds;
        }

        protected async Task GetGolfCourseData(RoundContext roundContext)
        {
            // Resume path: the course comes from the loaded player round, so ResumePlayerRounds
            // must have filled the context first.
            var playerRound = roundContext.PlayerRounds?.PlayerRound;
            if (playerRound == null)
            {
                throw new RoundStartException(RoundStartError.GetGolfCourseData);
            }

            var golfCourse = playerRound.GolfCourse;
            var holeFeatures = await CoursesService.GetGolfCourseHoleFeaturesAsync(playerRound.GolfCourseId);

            if (golfCourse == null || holeFeatures == null)
            {
                throw new RoundStartException(RoundStartError.GetGolfCourseData);
            }

            roundContext.GolfCourse = golfCourse;
            roundContext.HoleFeatures = holeFeatures;
        }

        protected async Task ResumeSideGames(RoundContext roundContext)
        {
            // Side games are reloaded by the ids listed on the shared scorecard. With no scorecard
            // id or no id list, SideGames stays null.
            var sharedScorecardId = roundContext.PlayerRounds?.SharedScorecardId;

            if (sharedScorecardId != null)
            {
                var sharedScorecard = await RoundsService.GetSharedScorecardAsync(sharedScorecardId.Value);

                if (sharedScorecard?.SideGameIds != null)
                {
                    // Create the side games
                    var sideGames = await GetSideGames(sharedScorecard.SideGameIds);
                    roundContext.SideGames = sideGames;
                }
            }
        }

        protected async Task GetCompetitionDetail(RoundContext roundContext, int? competitionId)
        {
            if (competitionId != null)
            {
                var competition = await CompetitionsService.GetCompetitionDetailAsync(competitionId.Value);
                roundContext.Competition = competition;
            }
        }

        #endregion

        #region Round Start Steps

        /// <summary>
        /// Creates the main player's round, then one guest round per guest golfer under the main
        /// round's id. Any exception, including from a single guest, is rethrown as a
        /// CreatePlayerRound RoundStartException.
        /// </summary>
        protected async Task<PlayerRounds> CreatePlayerRounds(IRoundSetupService roundSetupService)
        {
            try
            {
                var playerRounds = new PlayerRounds();
                var golfCourseId = roundSetupService.SelectedGolfCourse?.CourseId ?? 0;
                var teeMarker = roundSetupService.SelectedMarker?.Name;
                var handicapPercentage = roundSetupService.HandicapPercentage;
                var guestGolfers = roundSetupService.GuestGolfers;

                // Create a player round for the main player
                var playerRoundRequest = new CreatePlayerRoundRequest
                {
                    GolfCourseId = roundSetupService.SelectedGolfCourse?.CourseId ?? 0,
                    TeeMarker = roundSetupService.SelectedMarker?.Name,
                    HandicapPercentage = (byte)roundSetupService.HandicapPercentage,
                    TeeTimeUtc = DateTime.UtcNow
                };

                var playerRound = await RoundsService.CreatePlayerRoundAsync(playerRoundRequest);

                // Create player rounds for the guests and add them to the shared scorecard
                if (playerRound != null && guestGolfers != null)
                {
                    var playerRoundId = playerRound.PlayerRoundId;
                    // All guest requests are started together and awaited as a group below, so
                    // their order of completion is not fixed.
                    var tasks = guestGolfers.Select(x =>
                    {
                        var request = new AddGuestRoundRequest
                        {
                            TeeMarker = playerRoundRequest.TeeMarker,
                            DisplayName = x.GetName(),
                            Gender = x.Gender,
                            SendFriendRequestIfNotFriends = true
                        };

                        // Guests with a profile summary are sent by email and handicap. Any other
                        // guest is sent by customer id as a friend.
                        if (x is GuestProfileSummary guestProfile)
                        {
                            request.EmailAddress = guestProfile.EmailAddress;
                            request.PlayerHandicap = guestProfile.HandicapValue;
                        }
                        else
                        {
                            request.FriendCustomerId = x.CustomerId;
                        }

                        return RoundsService.CreateGuestPlayerRoundAsync(playerRoundId, request);
                    });

                    var guestRounds = await Task.WhenAll(tasks);

                    if (guestRounds != null)
                    {
                        playerRounds.InsertOrUpdate(guestRounds.ToList());
                        // The scorecard id of the first guest round replaces the main round's id.
                        // If there are no guests, or that id is null, the main round keeps its
                        // own.
                        playerRound.SharedScorecardId = guestRounds.FirstOrDefault()?.SharedScorecardId ?? playerRound.SharedScorecardId;
                    }
                }

                playerRounds.PlayerRound = playerRound;

                return playerRounds;
            }

            catch (Exception ex)
            {
                throw new RoundStartException(RoundStartError.CreatePlayerRound, ex);
            }
        }

        /// <summary>
        /// Creates one side game per template variant on the shared scorecard, all at once. Any
        /// failure is rethrown as a CreateSideGame RoundStartException.
        /// </summary>
        protected async Task<IList<CasualPlaySideGameDetail>> CreateSideGames(int sharedScorecardId,
                                                                              int handicapPercentage,
                                                                              IList<SideGameTemplateVariantSummary> sideGameTemplates)
        {
            try
            {
                // Create the side games
                var tasks = sideGameTemplates.Select(x =>
                {
                    var request = new CreateSideGameFromTemplateRequest
                    {
                        SharedScorecardId = sharedScorecardId,
                        HandicapPercentage = (byte)handicapPercentage,
                        SideGameTemplateVariantId = x.SideGameTemplateVariantId
                    };

                    return SideGamesService.CreateSideGameAsync(request);
                });

                var sideGames = await Task.WhenAll(tasks);

                return sideGames?.ToList();
            }

            catch (Exception ex)
            {
                throw new RoundStartException(RoundStartError.CreateSideGame, ex);
            }
        }

        /// <summary>
        /// Loads the side games for the given ids in one call. Failures are reported with the same
        /// CreateSideGame error as creation.
        /// </summary>
        protected async Task<IList<CasualPlaySideGameDetail>> GetSideGames(IList<long> sideGameIds)
        {
            try
            {
                var sideGames = await SideGamesService.GetSideGamesAsync(sideGameIds);

                return sideGames;
            }

            catch (Exception ex)
            {
                throw new RoundStartException(RoundStartError.CreateSideGame, ex);
            }
        }

        /// <summary>
        /// Pairs each side game with a challenge configuration by template variant id, then creates
        /// one challenge for each complete pair. Any failure is rethrown as a
        /// CreateSideGameChallenge RoundStartException.
        /// </summary>
        protected async Task<IList<Challenge>> CreateChallenges(IList<CasualPlaySideGameDetail> sideGames,
                                                                IList<ChallengeConfigurationBase> challengeConfigurations)
        {
            try
            {
                // Create a dictionary of the correlated side games and challenge configurations
                var challenges = new Dictionary<int, SideGameChallenge>();

                // The first side game for each template variant wins. A second side game with the
                // same variant id is ignored and gets no challenge.
                foreach (var sideGame in sideGames)
                {
                    var templateVariantId = sideGame.SideGameTemplateVariantId;

                    if (!challenges.TryGetValue(templateVariantId, out var sideGameChallenge))
                    {
                        challenges[templateVariantId] = new SideGameChallenge
                        {
                            SideGame = sideGame
                        };
                    }
                }

                // A configuration whose variant has no side game is ignored. If two configurations
                // share a variant, the later one replaces the earlier.
                foreach (var x in challengeConfigurations)
                {
                    var templateVariantId = x.SideGameTemplateVariantId;

                    if (challenges.TryGetValue(templateVariantId, out var sideGameChallenge))
                    {
                        sideGameChallenge.ChallengeConfiguration = x;
                    }
                }

                // Only pairs that have both a side game and a configuration make a request, so a
                // side game with no configuration gets no challenge.
                var tasks = challenges.Values?.Where(x => x.SideGame != null && x.ChallengeConfiguration != null)
                                              .Select(x =>
                                              {
                                                  var request = new CreateCasualPlaySideGameChallengeRequest
                                                  {
                                                      SideGameId = (int)x.SideGame.CasualPlaySideGameId,
                                                      Title = x.ChallengeConfiguration.ChallengeTitle,
                                                      CurrencyCode = x.ChallengeConfiguration.CurrencyCode
                                                  };

                                                  var stakes = new List<CasualPlaySideGameChallengeStake>();

                                                  switch (x.ChallengeConfiguration)
                                                  {
                                                      // The total challenge amount is split evenly over
                                                      // the side game's stages, with one stake per stage
                                                      // keyed by the stage order. Example: an amount of 90
                                                      // and 3 stages gives three stakes of 30 for stage
                                                      // orders 1, 2 and 3 (if those are the stage orders).
                                                      case RoundChallengeConfiguration roundChallengeConfiguration:
                                                      {
                                                          // For round configurations, we must loop through each stage
                                                          // and create individual leader board entries with the same
                                                          // buy-in amount for each
                                                          var count = x.SideGame.Stages?.Count ?? 0;
                                                          var buyInAmount = roundChallengeConfiguration.ChallengeAmount / count;

                                                          foreach (var stage in x.SideGame.Stages)
                                                          {
                                                              stakes.Add(new CasualPlaySideGameChallengeStake
                                                              {
                                                                  SideGameLeaderBoardId = stage.StageOrder,
                                                                  BuyInAmount = buyInAmount
                                                              });
                                                          }

                                                          break;
                                                      }

                                                      case CustomChallengeConfiguration customChallengeConfiguration:
                                                      {
                                                          // Custom configurations supply a stake amount per
                                                          // leader board id directly, and each entry becomes
                                                          // one stake.
                                                          foreach (var challengeAmount in customChallengeConfiguration.ChallengeAmounts)
                                                          {
                                                              stakes.Add(new CasualPlaySideGameChallengeStake
                                                              {
                                                                  SideGameLeaderBoardId = challengeAmount.Key,
                                                                  BuyInAmount = challengeAmount.Value
                                                              });
                                                          }

                                                          break;
                                                      }
                                                  }
                                                  
                                                  // A configuration that matches neither case reaches
                                                  // here with no stakes, and the challenge is created
                                                  // with an empty stake array.
                                                  request.Stakes = stakes.ToArray();

                                                  return ChallengesService.CreateSideGameChallengeAsync(request);
                                              });
                // All challenge requests run together, and WhenAll fails if any of them fails.
                var result = await Task.WhenAll(tasks);

                return result?.ToList();
            }

            catch (Exception ex)
            {
                throw new RoundStartException(RoundStartError.CreateSideGameChallenge, ex);
            }
        }

        protected async Task LinkPlayerRoundToCompetition(PlayerRoundDetail playerRound, CompetitionDetail competition)
        {
            try
            {
                // Links to the competition's default division and default round. A missing default
                // falls back to id 0.
                var divisionId = competition?.GetDefaultDivision()?.DivisionId ?? 0;
                var competitionRoundId = competition?.GetDefaultRound()?.CompetitionRoundId ?? 0;

                await ScorecardsService.LinkPlayerRoundToCompetitionEntryAsync(competition.CompetitionId,
                                                                               divisionId,
                                                                               competitionRoundId,
                                                                               playerRound.PlayerRoundId);
            }

            catch (Exception ex)
            {
                throw new RoundStartException(RoundStartError.LinkCompetition, ex);
            }
        }

        /// <summary>
        /// Holds one side game and the challenge configuration matched to it by template variant id
        /// while CreateChallenges builds its requests.
        /// </summary>
        protected class SideGameChallenge
        {
            public CasualPlaySideGameDetail SideGame { get; set; }

            public ChallengeConfigurationBase ChallengeConfiguration { get; set; }
        }

        #endregion
    }
}
