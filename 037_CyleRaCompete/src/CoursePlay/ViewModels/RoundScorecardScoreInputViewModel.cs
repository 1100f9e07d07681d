/*
 * Extends the read-only scorecard view model with score editing and round ending for the round
 * game being played. The constructor subscribes to the scoring service's events. Score and round
 * updates force a reload, and finalization marks the scorecard saved and rebuilds it from the
 * finalized rounds. Tapping an editable hole cell opens a per-hole score update view through
 * EditHoleScore. The primary action either prompts to end the round or, once saved, moves to the
 * confirmation view.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScorecardScoreInputViewModel : RoundScorecardViewModel
    {
        /// <summary>
        /// Not read or written in this class; the quick input subclass uses it to keep one
        /// pending-score flush at a time.
        /// </summary>
        protected bool isUpdatingScores;

        protected IRoundScorecardScoreInputViewManager ScoreInputViewManager => ViewManager as IRoundScorecardScoreInputViewManager;

        /// <summary>
        /// Null when the view manager is not an IRoundScorecardScoreInputViewManager, in which case
        /// CreateScoreChangeContext returns null.
        /// </summary>
        protected IRoundGameManager RoundGameManager => ScoreInputViewManager?.RoundGameManager;

        protected IRoundScoringService RoundScoringService { get; }

        public RoundGame RoundGame { get; protected set; }

        public bool IsPlayingRound => RoundGame != null;

        public bool IsScorecardEditable => RoundScorecard?.Editable ?? false;

        public bool IsScoringCompetition => RoundGame?.IsCompetitionRound ?? false;

        public bool IsScorecardSaved { get; protected set; }

        /// <summary>
        /// For example, an editable non-competition scorecard shows ReviewBeforeSaving, and an
        /// uneditable competition one shows YourScorecardAlreadySubmitted. Once saved, the text is
        /// empty.
        /// </summary>
        public string ActionInfoText
        {
            get
            {
                if (IsScorecardSaved == true)
                {
                    return string.Empty;
                }

                if (IsScorecardEditable == true)
                {
                    return IsScoringCompetition == false
                        ? TextResource.ReviewBeforeSaving
                        : TextResource.ReviewBeforeSubmitting;
                }

                return IsScoringCompetition == false
                    ? TextResource.YourScorecardAlreadySaved
                    : TextResource.YourScorecardAlreadySubmitted;
            }
        }

        public string PrimaryActionText
        {
            get
            {
                if (IsScorecardSaved == true)
                {
                    return TextResource.ViewConfirmation;
                }

                return IsScoringCompetition == false ? TextResource.SaveRound : TextResource.SubmitScore;
            }
        }

        /// <summary>
        /// The &amp;&amp; binds before ||, so the action is enabled once saved, or while a round
        /// game exists and the scorecard is editable.
        /// </summary>
        public bool PrimaryActionEnabled => IsScorecardSaved || IsPlayingRound && IsScorecardEditable;

        public RoundScorecardScoreInputViewModel(IRoundScorecardScoreInputViewManager viewManager,
            IRoundScoringService roundScoringService) : base(viewManager)
        {
            RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));

            // Removing before adding keeps each handler attached at most once.
            UnregisterEvents();
            RegisterEvents();
        }

        /// <summary>
        /// After the base refresh, a missing round game fails the refresh with a
        /// RoundScoringException of ScoreNotFound.
        /// </summary>
        protected override async Task RefreshData(bool forceFetch = false)
        {
            await base.RefreshData(forceFetch);
            await GetRoundGame(forceFetch);

            if (IsPlayingRound == false)
            {
                throw new RoundScoringException(RoundScoringError.ScoreNotFound);
            }
        }

        /// <summary>
        /// Detaches the service handlers so later service events no longer reach this instance.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            UnregisterEvents();
        }

        /// <summary>
        /// When the scorecard is neither saved nor editable, nothing happens.
        /// </summary>
        public virtual void PerformPrimaryAction()
        {
            if (IsScorecardSaved == true)
            {
                RunOnUiThread(ScoreInputViewManager.ContinueToConfirmationView);
                return;
            }

            if (IsScorecardEditable == true)
            {
                PrompSaveActiveRound();
            }
        }

        /// <summary>
        /// A request on a non-editable scorecard is dropped without notice.
        /// </summary>
        public void UpdateScore(ScoreUpdateRequest scoreUpdateRequest)
        {
            if ((IsScorecardEditable == false))
            {
                return;
            }

            ExecuteLoadingTask(async () => await RoundScoringService?.UpdateRoundScore(scoreUpdateRequest), true);
        }

        /// <summary>
        /// For competition errors ScoringNotPermitted or InvalidEntry, the alert's OK action closes
        /// the scorecard view. Errors that ErrorUtil does not handle go to the base handler.
        /// </summary>
        public override void HandleError(Exception error)
        {
            var errorHandled = ErrorUtil.TryHandleError(error, alertBuilder =>
            {
                if (error is CompetitionException exception &&
                    (exception.Error == CompetitionError.ScoringNotPermitted ||
                     exception.Error == CompetitionError.InvalidEntry))
                {
                    alertBuilder.AddAction(TextResource.DialogActionOK, AlertActionStyle.Default,
                        a => { ScoreInputViewManager.CloseScorecardView(); });
                }
            });

            if (errorHandled == false)
            {
                base.HandleError(error);
            }
        }

        /// <summary>
        /// Reset on each build, so only the first unscored item configured after a build gets
        /// IsNext; quick mode starts from that cell.
        /// </summary>
        private bool NextHoleMarked { get; set; }

        protected override void BuildScorecardItems()
        {
            NextHoleMarked = false;
            base.BuildScorecardItems();
        }

        /// <summary>
        /// Editability comes from the player's scorecard, so all cells of one player share it.
        /// </summary>
        protected override ScorecardScoreItem CreateScoreItem(PlayerScorecard playerScorecard, HoleScore holeScore)
        {
            var scoreItem = base.CreateScoreItem(playerScorecard, holeScore);
            scoreItem.IsEditable = playerScorecard.Editable;
            return scoreItem;
        }

        /// <summary>
        /// Cells that are not editable get no click handler, so tapping them does nothing.
        /// </summary>
        protected override void ConfigureScoreItem(ScorecardScoreItem scoreItem, IndexPair indexPath)
        {
            base.ConfigureScoreItem(scoreItem, indexPath);

            scoreItem.IsReadonly = false;

            if (NextHoleMarked == false && scoreItem.HasScore == false)
            {
                scoreItem.IsNext = true;
                NextHoleMarked = true;
            }

            if (scoreItem.IsEditable == true)
            {
                scoreItem.Clickable = true;
                scoreItem.Click = () => EditHoleScore(scoreItem, indexPath);
            }
        }

        /// <summary>
        /// Reloads with a forced fetch on score and round updates.
        /// </summary>
        protected void OnRoundUpdated(object sender, EventArgs e)
        {
            // Not refused while busy: the score update that raises this is itself a loading task.
            ExecuteLoadingTask(() => ReloadAsync(true), false);
        }

        /// <summary>
        /// The saved flag is set before the loading task, so editing stops and the primary action
        /// switches to the confirmation at once. The grid is then rebuilt from the finalized
        /// rounds.
        /// </summary>
        protected void OnRoundFinalized(object sender, PlayerRounds playerRounds)
        {
            IsScorecardSaved = true;

            ExecuteLoadingTask(async () =>
            {
                var scorecardProvider = RoundScorecardProviderFactory.Create(playerRounds, RoundGame?.Competition);
                var roundScorecard = await scorecardProvider.GetRoundScorecard();

                RoundScorecard = roundScorecard;
                BuildScorecardItems();

                RunOnUiThread(ViewManager.UpdateUi);
                RunOnUiThread(ViewManager.OnScorecardUpdated);
            }, false);
        }

        protected void RegisterEvents()
        {
            RoundScoringService.ScoreUpdated += OnRoundUpdated;
            RoundScoringService.RoundUpdated += OnRoundUpdated;
            RoundScoringService.RoundFinalized += OnRoundFinalized;
        }

        protected void UnregisterEvents()
        {
            RoundScoringService.ScoreUpdated -= OnRoundUpdated;
            RoundScoringService.RoundUpdated -= OnRoundUpdated;
            RoundScoringService.RoundFinalized -= OnRoundFinalized;
        }

        /// <summary>
        /// Keeps the cached round game unless forceFetch is set or none was loaded yet; a null from
        /// the service leaves RoundGame null.
        /// </summary>
        protected async Task GetRoundGame(bool forceFetch = false)
        {
            var roundGame = RoundGame;

            if (roundGame == null || forceFetch)
            {
                roundGame = await RoundScoringService.GetRoundGame();
            }

            RoundGame = roundGame;
        }

        /// <summary>
        /// Nothing is shown for a saved scorecard, an uneditable cell, or when no change context
        /// can be built.
        /// </summary>
        protected virtual void EditHoleScore(ScorecardScoreItem scoreItem, IndexPair indexPair)
        {
            if (IsScorecardSaved == false && scoreItem.IsEditable == true)
            {
                var scoreChangeContext = CreateScoreChangeContext(scoreItem, indexPair);

                if (scoreChangeContext != null)
                {
                    RunOnUiThread(() => ScoreInputViewManager.ShowScoreUpdateView(scoreChangeContext));
                }
            }
        }

        /// <summary>
        /// The index is not used here; it is only passed along for overrides.
        /// </summary>
        protected virtual HoleScoreChange CreateScoreChangeContext(ScorecardScoreItem scoreItem, IndexPair _)
        {
            var holeNumber = scoreItem.HoleNumber;
            var scoreChangeContext = RoundGameManager?.CreateScoreChangeContext(holeNumber, scoreItem.PlayerRoundId);
            return scoreChangeContext;
        }

        /// <summary>
        /// The flow's next step ends the round with saving, and its exit ends it without saving.
        /// </summary>
        protected virtual void PrompSaveActiveRound()
        {
            var flow = new EndRoundFlow.Builder()
                .SetNext(() => EndActiveRound(true))
                .SetExit(() => EndActiveRound(false))
                .SetFinalStep(true)
                .Build();

            RoundEndUtil.PromptToEndRound(ViewManager, flow);
        }

        /// <summary>
        /// Saving ends the player round, loads the finalized scorecard, then shows the
        /// confirmation. Not saving ends the round without saving and closes the scorecard view.
        /// </summary>
        protected void EndActiveRound(bool saveRound)
        {
            ExecuteLoadingTask(async () =>
            {
                PlayerRounds playerRounds = null;

                if (saveRound == true)
                {
                    playerRounds = await RoundScoringService.EndPlayerRound(true);
                    // The confirmation shows the finalized rounds, not the grid's scorecard of before.
                    RoundScorecard = await RoundScorecardProviderFactory.Create(playerRounds, RoundGame?.Competition).GetRoundScorecard();
                }
                else
                {
                    await RoundEndUtil.EndPlayerRoundWithoutSaving(RoundScoringService);
                }

                if (saveRound == true)
                {
                    RunOnUiThread(ScoreInputViewManager.ContinueToConfirmationView);
                }
                else
                {
                    RunOnUiThread(ScoreInputViewManager.CloseScorecardView);
                }
            }, true);
        }
    }
}
