/*
 * Runs one golf scoring round at a time: starting or resuming it, updating player rounds and hole
 * scores, refreshing a shared scorecard, and ending the round by finalizing or discarding it. All
 * round state lives in IRoundScoringCache as five sections (player rounds, golf course,
 * competition, hole features, side games), and a round counts as active whenever the cached player
 * rounds hold a PlayerRound. GetRoundGame builds an in-memory RoundGame from those sections, and
 * the SetPlayerRounds, SetCompetition and OnPlayerRoundsUpdated helpers keep it in step with cache
 * writes. Start and resume raise IsStartingRound so no half-written round is read, and they wipe
 * the cache if they fail. Protected virtual hooks let subclasses add steps and react to
 * exceptions, while public failures surface as RoundScoringException, CompetitionException or
 * ScorecardException.
 */
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.ScoringEngine.Services
{
    /// <summary>
    /// Subclasses change behaviour through the protected virtual Will/Did hooks and On...Exception
    /// methods, which are empty here, and by overriding the public virtual operations.
    /// </summary>
    public class RoundScoringService : IRoundScoringService
    {
        protected IRoundScoringCache RoundScoringCache { get; }
        protected IRoundStartService RoundStartService { get; }
        protected IPlayerRoundsService RoundsService { get; }
        protected ICompetitionsService CompetitionsService { get; }
        protected ICompetitionEntriesService EntriesService { get; }

        /// <summary>
        /// In-memory view of the cached round; null until GetRoundGame runs during an active round,
        /// and reset to null by ClearRoundScoringCache so the next read rebuilds it.
        /// </summary>
        private RoundGame RoundGame { get; set; }
        /// <summary>
        /// True only while StartPlayerRound or ResumePlayerRound runs; GetRoundGame returns null
        /// meanwhile because the cache sections are being written one by one.
        /// </summary>
        private bool IsStartingRound { get; set; }

        /// <summary>
        /// Shared-scorecard refreshes from TryRefreshPlayerRounds all go through RunOrWaitAsync on
        /// this single instance, which is configured with a CooldownPeriod of 3.
        /// </summary>
        private SingleTask ScorecardRefreshTask { get; }

        public RoundScoringService(IRoundScoringCache roundScoringCache, IRoundStartService roundStartService,
            IPlayerRoundsService roundsService, ICompetitionsService competitionsService,
            ICompetitionEntriesService entriesService)
        {
            // Every dependency is required, so a missing one fails at construction instead of at
            // the first round operation.
            RoundScoringCache = roundScoringCache ?? throw new ArgumentNullException(nameof(roundScoringCache));
            RoundStartService = roundStartService ?? throw new ArgumentNullException(nameof(roundStartService));
            RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
            CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
            EntriesService = entriesService ?? throw new ArgumentNullException(nameof(entriesService));
            ScorecardRefreshTask = new SingleTask
            {
                CooldownPeriod = 3
            };
        }

        /// <summary>
        /// RoundStarted fires after a start or resume has filled the cache, RoundEnded after the
        /// cache is cleared on end, RoundUpdated after a player-round change or an event-raising
        /// refresh, ScoreUpdated after hole scores are merged, and RoundFinalized carries the saved
        /// rounds when a round ends with save.
        /// </summary>
        public event EventHandler RoundStarted;
        public event EventHandler RoundEnded;
        public event EventHandler RoundUpdated;
        public event EventHandler ScoreUpdated;
        public event EventHandler<PlayerRounds> RoundFinalized;

        /// <summary>
        /// A missing cache value and a value without a main PlayerRound both mean no active round.
        /// </summary>
        public async Task<bool> IsScoringRound()
        {
            var playerRounds = await RoundScoringCache.GetPlayerRounds();
            return playerRounds?.PlayerRound != null;
        }

        /// <summary>
        /// Returns null when no round is active or one is being started. Otherwise it first tries a
        /// shared-scorecard refresh, then fills each section that is still null from the cache;
        /// sections already set are kept, so other code forces a reload by setting a section to
        /// null.
        /// </summary>
        public virtual async Task<RoundGame> GetRoundGame()
        {
            var isScoringRound = await IsScoringRound();
            if (!isScoringRound || IsStartingRound)
            {
                return null;
            }

            if (RoundGame == null)
            {
                // Created before the refresh so that SetPlayerRounds, called inside the refresh,
                // can store the fresh player rounds on it.
                RoundGame = new RoundGame();
            }

            try
            {
                // A failed refresh is swallowed so the caller still gets the last cached data.
                await TryRefreshPlayerRounds();
            }
            catch (Exception)
            {
                // Do nothing so we still data from cache
            }

            // Reached on the first build when no refresh wrote player rounds, for example a round
            // without a shared scorecard or a failed refresh.
            if (RoundGame.PlayerRounds == null)
            {
                var playerRounds = await RoundScoringCache.GetPlayerRounds();
                RoundGame.PlayerRounds = playerRounds;
            }

            if (RoundGame.Competition == null)
            {
                var competition = await RoundScoringCache.GetRoundCompetition();
                RoundGame.Competition = competition;
            }

            if (RoundGame.GolfCourse == null)
            {
                var golfCourse = await RoundScoringCache.GetRoundGolfCourse();
                RoundGame.GolfCourse = golfCourse;
            }

            if (RoundGame.HoleFeatures == null)
            {
                var holeFeatures = await RoundScoringCache.GetRoundHoleFeatures();
                RoundGame.HoleFeatures = holeFeatures;
            }

            if (RoundGame.SideGames == null)
            {
                var sideGames = await RoundScoringCache.GetRoundSideGames();
                RoundGame.SideGames = sideGames;
            }

            return RoundGame;
        }

        /// <summary>
        /// Runs on the thread pool with triggerEvent set, so RoundUpdated fires if the refresh
        /// writes new rounds; exceptions from this background refresh do not reach the caller.
        /// </summary>
        public void ScheduleRoundGameRefresh()
        {
            // We should intentionally not await the refresh here.
            _ = Task.Run(async () => await TryRefreshPlayerRounds(true));
        }

        /// <summary>
        /// Order matters: refuse if a round is active, mark the start, clear old state, check the
        /// competition if one is chosen, create the round on the server, write all five cache
        /// sections, then reset the setup and raise RoundStarted. The setup is reset only on
        /// success.
        /// </summary>
        public virtual async Task StartPlayerRound(IRoundSetupService roundSetupService)
        {
            if (roundSetupService == null)
            {
                throw new ArgumentNullException(nameof(roundSetupService));
            }

            var isScoringRound = await IsScoringRound();
            if (isScoringRound)
            {
                throw new RoundScoringException(RoundScoringError.RoundAlreadyStarted);
            }

            IsStartingRound = true;
            var roundStarted = false;

            try
            {
                await PlayerRoundWillStart(roundSetupService);

                // Clearing first keeps sections left from an earlier round from mixing with the
                // new one and drops any old RoundGame.
                await ClearRoundScoringCache();

                var competition = roundSetupService.SelectedCompetition;

                // A casual round has no competition and skips these checks. Dates and default
                // division are checked on the setup's copy, then the competition is fetched again
                // and the user's entry is validated.
                if (competition != null)
                {
                    await CompetitionRoundWillStart(roundSetupService);

                    var competitionInfo = await GetCompetitionInfo(competition);
                    ValidateCompetitionInfo(competitionInfo);
                }

                var roundContext = await RoundStartService.CreateNewRound(roundSetupService);

                if (roundContext == null)
                {
                    throw new RoundScoringException(RoundScoringError.StartPlayerRoundFailed);
                }

                // Player rounds are written first; from here IsScoringRound reports true, but
                // IsStartingRound still keeps GetRoundGame returning null until the finally block.
                await RoundScoringCache.SetPlayerRounds(roundContext.PlayerRounds);
                await RoundScoringCache.SetRoundGolfCourse(roundContext.GolfCourse);
                await RoundScoringCache.SetRoundCompetition(roundContext.Competition);
                await RoundScoringCache.SetRoundHoleFeatures(roundContext.HoleFeatures);
                await RoundScoringCache.SetRoundSideGames(roundContext.SideGames);

                await PlayerRoundDidStart(roundSetupService);
                roundSetupService.ResetRoundSetup();
                RoundStarted?.Invoke(this, new EventArgs());
                roundStarted = true;
            }
            catch (RoundScoringException e)
            {
                OnStartPlayerRoundException(e);
                throw e;
            }
            catch (CompetitionException e)
            {
                OnStartPlayerRoundException(e);
                throw e;
            }
            catch (Exception e)
            {
                OnStartPlayerRoundException(e);
                throw new RoundScoringException(RoundScoringError.StartPlayerRoundFailed, e);
            }
            finally
            {
                // The flag drops on every outcome. roundStarted is set only as the last step, so
                // any failure, including an exception thrown by a RoundStarted handler, wipes the
                // partly written cache and leaves no active round.
                IsStartingRound = false;
                if (!roundStarted)
                {
                    await ClearRoundScoringCache();
                }
            }
        }

        /// <summary>
        /// Same flow as StartPlayerRound, but the round context is loaded from an existing player
        /// round, competitionId is optional, no competition validation runs here, and the hooks
        /// receive a null setup service.
        /// </summary>
        public virtual async Task ResumePlayerRound(int playerRoundId, int? competitionId = null)
        {
            var isScoringRound = await IsScoringRound();
            if (isScoringRound)
            {
                throw new RoundScoringException(RoundScoringError.RoundAlreadyStarted);
            }

            IsStartingRound = true;
            var roundStarted = false;

            try
            {
                await PlayerRoundWillStart(null);

                await ClearRoundScoringCache();

                var roundContext = await RoundStartService.ResumeExistingRound(playerRoundId, competitionId);

                if (roundContext == null)
                {
                    throw new RoundScoringException(RoundScoringError.StartPlayerRoundFailed);
                }

                await RoundScoringCache.SetPlayerRounds(roundContext.PlayerRounds);
                await RoundScoringCache.SetRoundGolfCourse(roundContext.GolfCourse);
                await RoundScoringCache.SetRoundCompetition(roundContext.Competition);
                await RoundScoringCache.SetRoundHoleFeatures(roundContext.HoleFeatures);
                await RoundScoringCache.SetRoundSideGames(roundContext.SideGames);

                await PlayerRoundDidStart(null);
                RoundStarted?.Invoke(this, new EventArgs());
                roundStarted = true;
            }
            catch (RoundScoringException e)
            {
                OnStartPlayerRoundException(e);
                throw e;
            }
            catch (CompetitionException e)
            {
                OnStartPlayerRoundException(e);
                throw e;
            }
            catch (Exception e)
            {
                OnStartPlayerRoundException(e);
                throw new RoundScoringException(RoundScoringError.StartPlayerRoundFailed, e);
            }
            finally
            {
                IsStartingRound = false;
                if (!roundStarted)
                {
                    await ClearRoundScoringCache();
                }
            }
        }

        /// <summary>
        /// Requires an active round. With saveRound the competition, if any, is fetched again and
        /// validated, then the main and guest rounds are finalized and RoundFinalized fires.
        /// Without it the main round is removed from the shared scorecard. Returns the finalized
        /// rounds, or null when discarding. On failure the cache is not cleared, so the round stays
        /// active and ending can be tried again.
        /// </summary>
        public virtual async Task<PlayerRounds> EndPlayerRound(bool saveRound)
        {
            var isScoringRound = await IsScoringRound();
            if (!isScoringRound)
            {
                throw new RoundScoringException(RoundScoringError.NoRoundToUpdate);
            }

            try
            {
                PlayerRounds savedPlayerRounds = null;

                await PlayerRoundWillEnd(saveRound);

                var playerRounds = await RoundScoringCache.GetPlayerRounds();

                if (saveRound)
                {
                    var competition = await RoundScoringCache.GetRoundCompetition();

                    if (competition != null)
                    {
                        await CompetitionRoundWillEnd(competition);
                    }

                    savedPlayerRounds = await FinalizePlayerRounds(playerRounds, competition);
                    RoundFinalized?.Invoke(this, savedPlayerRounds);
                }
                else
                {
                    // Removal is attempted only when both ids are known, and its failure is
                    // ignored so a discard always completes locally.
                    var playerRoundId = playerRounds?.MainPlayerRoundId;
                    var scorecardId = playerRounds?.SharedScorecardId;

                    if (playerRoundId != null && scorecardId != null)
                    {
                        try
                        {
                            await RoundsService.DeleteSharedScorecardPlayerRoundAsync(scorecardId.Value, playerRoundId.Value);
                        }
                        catch (Exception)
                        {
                            // Do Nothing
                        }
                    }
                }

                await ClearRoundScoringCache();
                RoundEnded?.Invoke(this, new EventArgs());

                return savedPlayerRounds;
            }
            catch (RoundScoringException e)
            {
                OnEndPlayerRoundException(e);
                throw e;
            }
            catch (CompetitionException e)
            {
                OnEndPlayerRoundException(e);
                throw e;
            }
            catch (ScorecardException e)
            {
                OnEndPlayerRoundException(e);
                throw e;
            }
            catch (Exception e)
            {
                OnEndPlayerRoundException(e);
                throw new RoundScoringException(RoundScoringError.EndPlayerRoundFailed, e);
            }
        }

        /// <summary>
        /// The server returns the updated round, which is merged into the cached set and written
        /// back through SetPlayerRounds so RoundGame and side games stay in step.
        /// </summary>
        public virtual async Task UpdatePlayerRound(UpdatePlayerRound updateRequest)
        {
            if (updateRequest?.Request == null)
            {
                // A missing request or a missing wrapper both fail here, before any server call.
                throw new ArgumentException(nameof(updateRequest));
            }

            var isScoringRound = await IsScoringRound();
            if (!isScoringRound)
            {
                throw new RoundScoringException(RoundScoringError.NoRoundToUpdate);
            }

            try
            {
                var playerRound = await RoundsService.UpdatePlayerRoundAsync(updateRequest.PlayerRoundId, updateRequest.Request, updateRequest.CompetitionId);
                var playerRounds = await RoundScoringCache.GetPlayerRounds();
                playerRounds?.InsertOrUpdate(playerRound);
                await SetPlayerRounds(playerRounds);
                RoundUpdated?.Invoke(this, new EventArgs());
            }
            catch (RoundScoringException e)
            {
                OnUpdateRoundException(e);
                throw e;
            }
            catch (Exception e)
            {
                OnUpdateRoundException(e);
                throw new RoundScoringException(RoundScoringError.UpdateRoundFailed, e);
            }
        }

        /// <summary>
        /// Deletes the guest on the server, then rebuilds the cached rounds from the shared
        /// scorecard. RefreshPlayerRounds is called directly, not through ScorecardRefreshTask,
        /// with triggerEvent false because RoundUpdated is raised just after.
        /// </summary>
        public virtual async Task RemoveGuestPlayerRound(int playerRoundId, int sharedScorecardId)
        {
            var isScoringRound = await IsScoringRound();
            if (!isScoringRound)
            {
                throw new RoundScoringException(RoundScoringError.NoRoundToUpdate);
            }

            try
            {
                await RoundsService.DeleteSharedScorecardPlayerRoundAsync(sharedScorecardId, playerRoundId);

                var playerRounds = await RoundScoringCache.GetPlayerRounds();
                await RefreshPlayerRounds(playerRounds, false);
                RoundUpdated?.Invoke(this, new EventArgs());
            }
            catch (RoundScoringException e)
            {
                OnUpdateRoundException(e);
                throw e;
            }
            catch (Exception e)
            {
                OnUpdateRoundException(e);
                throw new RoundScoringException(RoundScoringError.UpdateRoundFailed, e);
            }
        }

        /// <summary>
        /// Each entry pairs a player round id (key) with its hole-score request (value); requests
        /// are sent one after another, and null responses are skipped. The updated rounds are
        /// merged only after the loop, so if a later request throws, rounds already saved on the
        /// server are not merged into the cache.
        /// </summary>
        public virtual async Task UpdateRoundScore(HoleScoreRequests holeScoreRequests)
        {
            if (holeScoreRequests == null)
            {
                throw new ArgumentNullException(nameof(holeScoreRequests));
            }

            var isScoringRound = await IsScoringRound();
            if (!isScoringRound)
            {
                throw new RoundScoringException(RoundScoringError.NoRoundToUpdate);
            }

            try
            {
                await PlayerRoundScoreWillUpdate();

                var competition = await RoundScoringCache.GetRoundCompetition();

                // Competition rounds are validated against the server before any score is sent;
                // the analytics report below fires only for casual rounds, after ScoreUpdated.
                var isCausualRound = competition == null;
                if (!isCausualRound)
                {
                    await CompetitionRoundScoreWillUpdate(competition);
                }

                var updatedPlayerRounds = new List<PlayerRound>();
                foreach (var keyValue in holeScoreRequests)
                {
                    var playerRoundsId = keyValue.Key;
                    var request = keyValue.Value;

                    var updatedPlayerRound = await RoundsService.UpdatePlayerRoundHoleScoresAsync(playerRoundsId, request, competition?.CompetitionId);
                    if (updatedPlayerRound != null)
                    {
                        updatedPlayerRounds.Add(updatedPlayerRound);
                    }
                }

                await SetPlayerRounds(updatedPlayerRounds);
                await PlayerRoundScoreDidUpdate();

                ScoreUpdated?.Invoke(this, new EventArgs());

                if (isCausualRound)
                {
                    AnalyticsFactory.ReportCasualSubmitScore();
                }
            }
            catch (RoundScoringException e)
            {
                OnUpdateRoundScoreException(e);
                throw e;
            }
            catch (CompetitionException e)
            {
                OnUpdateRoundScoreException(e);
                throw e;
            }
            catch (Exception e)
            {
                OnUpdateRoundScoreException(e);
                throw new ScorecardException(ScorecardError.SubmitScoreFailed, e);
            }
        }

        /// <summary>
        /// Writing null to all five sections ends the round as far as IsScoringRound can tell, and
        /// dropping RoundGame makes the next GetRoundGame start empty.
        /// </summary>
        protected virtual async Task ClearRoundScoringCache()
        {
            await RoundScoringCache.SetPlayerRounds(null);
            await RoundScoringCache.SetRoundGolfCourse(null);
            await RoundScoringCache.SetRoundCompetition(null);
            await RoundScoringCache.SetRoundHoleFeatures(null);
            await RoundScoringCache.SetRoundSideGames(null);
            RoundGame = null;
        }

        /// <summary>
        /// A null list writes null player rounds, which ends the round. A non-null list is merged
        /// into the cached set; an empty list, as UpdateRoundScore can pass, rewrites the cached
        /// set unchanged but still runs OnPlayerRoundsUpdated.
        /// </summary>
        protected async Task SetPlayerRounds(IList<PlayerRound> playerRoundList)
        {
            PlayerRounds playerRounds = null;

            if (playerRoundList != null)
            {
                playerRounds = await RoundScoringCache.GetPlayerRounds();
                playerRounds?.InsertOrUpdate(playerRoundList);
            }

            await SetPlayerRounds(playerRounds);
        }

        /// <summary>
        /// Writes the cache first, then clears side games if needed, then updates RoundGame, so
        /// RoundGame never holds rounds that the cache does not.
        /// </summary>
        protected async Task SetPlayerRounds(PlayerRounds playerRounds)
        {
            await RoundScoringCache.SetPlayerRounds(playerRounds);
            await OnPlayerRoundsUpdated(playerRounds);

            if (RoundGame != null)
            {
                // The section takes the rounds just cached, so a screen that reads the round
                // game before the next GetRoundGame still finds them.
                RoundGame.PlayerRounds = playerRounds;
            }
        }

        /// <summary>
        /// Writes the competition to the cache without touching the other sections.
        /// </summary>
        protected async Task SetCompetition(CompetitionDetail competition)
        {
            await RoundScoringCache.SetRoundCompetition(competition);

            if (RoundGame != null)
            {
                // Cleared so GetRoundGame, which only fills sections that are null, reloads the
                // competition from the cache.
                RoundGame.Competition = null;
            }
        }

        /// <summary>
        /// Side games are tied to the shared scorecard: when the rounds have no scorecard id, or
        /// are null, side games are cleared in both the cache and RoundGame.
        /// </summary>
        protected async Task OnPlayerRoundsUpdated(PlayerRounds playerRounds)
        {
            if (playerRounds?.SharedScorecardId == null)
            {
                await RoundScoringCache.SetRoundSideGames(null);

                if (RoundGame != null)
                {
                    RoundGame.SideGames = null;
                }
            }
        }

        /// <summary>
        /// Any failure, whether from the server or a missing round, is reported as
        /// ScorecardException FinalizeScorecardFailed.
        /// </summary>
        protected virtual async Task<PlayerRound> FinalizePlayerRound(PlayerRound playerRound, CompetitionDetail competition)
        {
            try
            {
                return await RoundsService.FinalizePlayerRoundAsync(playerRound.PlayerRoundId, competition?.CompetitionId);
            }
            catch (Exception e)
            {
                throw new ScorecardException(ScorecardError.FinalizeScorecardFailed, e);
            }
        }

        /// <summary>
        /// Only the main round and guest rounds from MyGroupRounds are finalized; for a group of
        /// main round 10, guest 11 and another player's round 12, rounds 10 and 11 are finalized
        /// and 12 is left alone. Calls run concurrently, and the returned rounds are merged back
        /// into the same set that is returned.
        /// </summary>
        protected virtual async Task<PlayerRounds> FinalizePlayerRounds(PlayerRounds playerRounds, CompetitionDetail competition)
        {
            var mainPlayerRoundId = playerRounds?.PlayerRound?.PlayerRoundId;

            var tasks = playerRounds?.MyGroupRounds
                    ?.Where(x => x.PlayerRoundId.Equals(mainPlayerRoundId) || x.IsGuest())
                    .Select(x => FinalizePlayerRound(x, competition));

            var responses = await Task.WhenAll(tasks);

            playerRounds?.InsertOrUpdate(responses?.ToList());

            return playerRounds;
        }

        /// <summary>
        /// Does nothing without an active round or a shared scorecard. A cancelled run is ignored,
        /// but other exceptions reach the caller.
        /// </summary>
        protected virtual async Task TryRefreshPlayerRounds(bool triggerEvent = false)
        {
            var isScoringRound = await IsScoringRound();
            if (!isScoringRound)
            {
                return;
            }

            var playerRounds = await RoundScoringCache.GetPlayerRounds();
            var playerRound = playerRounds?.PlayerRound;

            var sharedScorecardId = playerRound?.SharedScorecardId;
            if (sharedScorecardId != null)
            {
                try
                {
                    await ScorecardRefreshTask.RunOrWaitAsync(() => RefreshPlayerRounds(playerRounds, triggerEvent));
                }
                catch (TaskCanceledException)
                {
                    // Do Nothing
                }
            }
        }

        /// <summary>
        /// Replaces the cached group with the server's shared scorecard. A 404 means the scorecard
        /// is gone: the main round is detached by clearing its scorecard and parent ids, and an
        /// empty list is used. Other API errors propagate, and a null scorecard writes nothing.
        /// </summary>
        protected virtual async Task RefreshPlayerRounds(PlayerRounds playerRounds, bool triggerEvent)
        {
            var playerRound = playerRounds?.PlayerRound;
            var sharedScorecardId = playerRound?.SharedScorecardId;

            if (sharedScorecardId == null)
            {
                return;
            }

            IList<PlayerRound> refreshedPlayerRounds = null;

            try
            {
                var scorecard = await RoundsService.RefreshSharedScorecardAsync(sharedScorecardId.Value);
                refreshedPlayerRounds = scorecard?.PlayerRounds?.AsPlayerRounds()?.ToList();
            }
            catch (ApiException e)
            {
                if (e.StatusCode == System.Net.HttpStatusCode.NotFound)
                {
                    playerRound.SharedScorecardId = null;
                    playerRound.ParentPlayerRoundId = null;
                    refreshedPlayerRounds = new List<PlayerRound>();
                }
                else
                {
                    throw e;
                }
            }

            if (refreshedPlayerRounds != null)
            {
                // Skip the write when the round was ended or replaced while the server was called.
                var currentPlayerRounds = await RoundScoringCache.GetPlayerRounds();
                if (currentPlayerRounds?.PlayerRound?.PlayerRoundId != playerRound.PlayerRoundId)
                {
                    return;
                }

                // Rebuilt from the main round alone, so rounds the server no longer lists drop
                // out. After a 404 the result is just the detached main round, and its missing
                // scorecard id makes OnPlayerRoundsUpdated clear the side games.
                playerRounds = new PlayerRounds(playerRound);
                playerRounds?.InsertOrUpdate(refreshedPlayerRounds);
                await SetPlayerRounds(playerRounds);

                if (triggerEvent)
                {
                    RoundUpdated?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The division id is taken from the passed competition before the refetch, or 0 when it
        /// has no default division. Any failure, including a null competition, is reported as
        /// NotCompetingInCompetition.
        /// </summary>
        protected virtual async Task<CompetitionInfo> GetCompetitionInfo(CompetitionDetail competition)
        {
            var competitionInfo = new CompetitionInfo();

            try
            {
                var divisionId = competition?.GetDefaultDivision()?.DivisionId ?? 0;

                var refreshedCompetition = await CompetitionsService.GetCompetitionDetailAsync(competition.CompetitionId);
                competition = refreshedCompetition;
                competitionInfo.Competition = competition;

                var divisionEntry = await EntriesService.GetMyCompetitionEntryAsync(competition, divisionId);
                competitionInfo.DivisionEntry = divisionEntry;
            }
            catch (Exception e)
            {
                throw new CompetitionException(CompetitionError.NotCompetingInCompetition, e);
            }

            return competitionInfo;
        }

        /// <summary>
        /// Submissions are checked first, and only when the competition is known; then an entry
        /// must exist and be neither disqualified nor withdrawn.
        /// </summary>
        protected virtual void ValidateCompetitionInfo(CompetitionInfo competitionInfo)
        {
            var competition = competitionInfo.Competition;
            var divisionEntry = competitionInfo.DivisionEntry;

            if (competition != null && !competition.IsAcceptingSubmissions())
            {
                throw new CompetitionException(CompetitionError.NotAcceptingScoreSubmissions);
            }

            if (divisionEntry == null || divisionEntry.IsDisqualified || divisionEntry.IsWithdrawn)
            {
                throw new CompetitionException(CompetitionError.NotCompetingInCompetition);
            }
        }

        /// <summary>
        /// Checks the setup's own copy without a server call: started, not ended, and with a
        /// default division. The caller has already ensured SelectedCompetition is not null.
        /// </summary>
        protected virtual Task CompetitionRoundWillStart(IRoundSetupService roundSetupService)
        {
            var competition = roundSetupService.SelectedCompetition;

            if (!competition.HasStarted())
            {
                throw new CompetitionException(CompetitionError.CompetitionNotStarted);
            }

            if (competition.HasEnded())
            {
                throw new CompetitionException(CompetitionError.CompetitionHasEnded);
            }

            var defaultDivision = competition.GetDefaultDivision();
            if (defaultDivision == null)
            {
                throw new CompetitionException(CompetitionError.NoDefaultDivision);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Fetches the competition and the user's entry again, so validation uses server state
        /// rather than the cached copy.
        /// </summary>
        protected virtual async Task CompetitionRoundWillEnd(CompetitionDetail competition)
        {
            var competitionInfo = await GetCompetitionInfo(competition);
            ValidateCompetitionInfo(competitionInfo);
        }

        /// <summary>
        /// Reuses the end-of-round validation, so every competition score submission costs two
        /// server calls before any score is sent.
        /// </summary>
        protected virtual async Task CompetitionRoundScoreWillUpdate(CompetitionDetail competition)
        {
            await CompetitionRoundWillEnd(competition);
        }

        /// <summary>
        /// The Will/Did hooks are no-ops here. StartPlayerRound passes its setup service and
        /// ResumePlayerRound passes null, so overrides must accept null.
        /// </summary>
        protected virtual Task PlayerRoundWillStart(IRoundSetupService roundSetupService)
        {
            return Task.CompletedTask;
        }

        protected virtual Task PlayerRoundDidStart(IRoundSetupService roundSetupService)
        {
            return Task.CompletedTask;
        }

        protected virtual Task PlayerRoundWillEnd(bool saveRound)
        {
            return Task.CompletedTask;
        }

        protected virtual Task PlayerRoundScoreWillUpdate()
        {
            return Task.CompletedTask;
        }

        protected virtual Task PlayerRoundScoreDidUpdate()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The exception hooks receive the original exception before it is rethrown or wrapped.
        /// </summary>
        protected virtual void OnStartPlayerRoundException(Exception e)
        {
        }

        protected virtual void OnEndPlayerRoundException(Exception e)
        {
        }

        protected virtual void OnUpdateRoundException(Exception e)
        {
        }

        protected virtual void OnUpdateRoundScoreException(Exception e)
        {
        }

        /// <summary>
        /// Value type holding the refreshed competition and the user's division entry; either
        /// member stays null when it was not set.
        /// </summary>
        protected struct CompetitionInfo
        {
            public CompetitionDetail Competition { get; set; }
            public CompetitionDivisionEntry DivisionEntry { get; set; }
        }
    }
}
