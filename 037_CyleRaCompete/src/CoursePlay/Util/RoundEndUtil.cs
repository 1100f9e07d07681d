using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Errors;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Compete.Base.ViewManagers;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace CyleRa.Compete.CoursePlay.Util
{
    /// <summary>
    /// Utility class extensions for ending a round.
    /// </summary>
    public static class RoundEndUtil
    {
        private static IRoundScoringService RoundScoringService => Locator.Get<IRoundScoringService>();
        private static ICompetitionEntriesService EntriesService => Locator.Get<ICompetitionEntriesService>();

        /// <summary>
        /// Extension method that ends the currently played round, if possible.
        /// </summary>
        /// <param name="viewManager">Interface for displaying a progress indicator.</param>
        /// <param name="endRoundFlow">Custom instance that provides "next" and "exit" actions with validation</param>
        public static void TryEndRound(this IProgressViewManager viewManager, EndRoundFlow endRoundFlow)
        {
            if (endRoundFlow == null)
            {
                throw new ArgumentNullException(nameof(endRoundFlow));
            }

            // The caller's next and final-step settings pass through unchanged. Only exit is
            // wrapped, so the round is ended without saving before the caller's OnExit runs.
            var builder = new EndRoundFlow.Builder()
                .SetNext(endRoundFlow.OnNext)
                .SetExit(() => Task.Run(async () =>
                {
                    viewManager.InvokeIsBusy(true);

                    try
                    {
                        // OnExit is reached only if ending the round succeeds. On any exception
                        // the error goes to ErrorUtil and OnExit is not invoked.
                        await RoundScoringService?.EndPlayerRoundWithoutSaving();
                        endRoundFlow?.OnExit?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        if (!ErrorUtil.TryHandleError(ex, null))
                        {
                            Errors.ErrorUtil.HandleError(ex);
                        }
                    }

                    // This sits after the catch, so the busy indicator is cleared both after a
                    // successful exit and after an error that ErrorUtil handled.
                    viewManager.InvokeIsBusy(false);
                }))
                .SetFinalStep(endRoundFlow.IsFinalStep)
                .Build();

            viewManager?.PromptToEndRound(builder);
        }

        /// <summary>
        /// Extension method that determines how to end the current round based on circumstances.
        /// </summary>
        /// <param name="viewManager">Interface for displaying a progress indicator or an alert.</param>
        /// <param name="endRoundFlow">Custom instance that provides "next" and "exit" actions with validation</param>
        public static void PromptToEndRound(this IProgressViewManager viewManager, EndRoundFlow endRoundFlow)
        {
            if (endRoundFlow == null)
            {
                throw new ArgumentNullException(nameof(endRoundFlow));
            }

            // The work runs on a background task, so this method returns before the state is
            // known. Alerts and flow callbacks are raised from that task.
            Task.Run(async () =>
            {
                viewManager.InvokeIsBusy(true);

                // The busy indicator covers only the state lookup and is hidden before any
                // callback or alert.
                EndRoundContext state;
                try
                {
                    state = await GetEndRoundState();
                }
                catch (Exception ex)
                {
                    viewManager.InvokeIsBusy(false);
                    if (!ErrorUtil.TryHandleError(ex, null))
                    {
                        Errors.ErrorUtil.HandleError(ex);
                    }
                    return;
                }

                viewManager.InvokeIsBusy(false);

                switch (state.State)
                {
                    case EndRoundState.NoActiveRound:
                        // There is no round to end.
                        // Do nothing.
                        break;
                    case EndRoundState.RoundFinished:
                        // Round is already finalized.
                        endRoundFlow?.OnExit?.Invoke();
                        break;
                    case EndRoundState.CompetitionConcluded:
                        // Competition is either in progress or its registration is closed.
                        // Show an error message.
                        var competitionFinishedErrorAlert = new Alert.Builder()
                            .SetMessage(TextResource.ErrorMessageCompetitionConcluded)
                            .AddAction(TextResource.DialogActionOK, AlertActionStyle.Default, _ =>
                            {
                                endRoundFlow?.OnExit?.Invoke();
                            })
                            .Build();
                        AlertUtil.PresentAlert(competitionFinishedErrorAlert);
                        break;
                    case EndRoundState.ScoringComplete:
                        // All the scoring is complete.
                        // Save & finalize the scorecard.
                        endRoundFlow?.OnNext?.Invoke();
                        break;
                    // Both unfinished states share one prompt. Only the casual prompt treats nine
                    // scored holes differently; the competition prompt ignores it.
                    case EndRoundState.ScoringIncomplete:
                    case EndRoundState.Scored9Holes:
                        // Scoring is still in progress.
                        // Prompt user for a decision.
                        var alertBuilder = new Alert.Builder();

                        if (state.IsCompetitionRound)
                        {
                            ConfigureCompetitionPrompt(endRoundFlow, alertBuilder);
                        }
                        else
                        {
                            ConfigureCasualPrompt(endRoundFlow, state.RoundGame, alertBuilder);
                        }

                        // Cancel is added last with no handler, so dismissing leaves the round as
                        // it was.
                        alertBuilder.AddAction(TextResource.DialogActionCancel, AlertActionStyle.Cancel, null);

                        AlertUtil.PresentAlert(alertBuilder.Build());
                        break;
                }
            });
        }

        /// <summary>
        /// Ends the player's current game without saving its state.
        /// </summary>
        /// <param name="roundScoringService">Interface for scoring related services.</param>
        public async static Task EndPlayerRoundWithoutSaving(this IRoundScoringService roundScoringService)
        {
            // The round game is read before the round is ended, because its competition is still
            // needed afterwards.
            var roundGame = await roundScoringService?.GetRoundGame();
            await roundScoringService?.EndPlayerRound(false);

            // Competition rounds lead to an entry withdrawal. Rounds without a competition only
            // report the casual exit.
            if (roundGame?.Competition is CompetitionDetail competition)
            {
                var defaultDivision = competition.GetDefaultDivision();
                // Without a default division id, no withdrawal is attempted and no analytics event
                // is sent.
                if (defaultDivision?.DivisionId is int division)
                {
                    try
                    {
                        await EntriesService.WithdrawCompetitionEntryAsync(competition.CompetitionId, division);
                    }
                    catch (ApiException ex)
                    {
                        // A 400 response is swallowed. Any other status is rethrown and skips the
                        // withdrawal analytics.
                        if (ex.StatusCode != HttpStatusCode.BadRequest)
                        {
                            // Not a 400 Bad Request,
                            // which indicates the player has not yet submitted their entry any, 
                            // so they cannot withdraw from it yet.
                            throw ex;
                        }
                    }

                    // This is also reported when the withdrawal was skipped because of a 400.
                    AnalyticsFactory.ReportCompetitionEntryWithdrawn();
                }
            }
            else
            {
                AnalyticsFactory.ReportCasualExitRoundWithoutSaving();
            }
        }

        /// <summary>
        /// Gets the state of the current round's scoring and whether it can be ended.
        /// </summary>
        /// <returns>Returns the round end context holding the round game and its end state.</returns>
        private async static Task<EndRoundContext> GetEndRoundState()
        {
            var roundGame = await RoundScoringService?.GetRoundGame();
            var playerRound = roundGame?.PlayerRound;
            var playerRounds = roundGame?.PlayerRounds;
            var competition = roundGame?.Competition;

            // RoundGame is stored even for NoActiveRound and may be null there.
            var state = new EndRoundContext { RoundGame = roundGame };

            // Order decides the state. A finalized round wins over a closed competition. The
            // all-holes check comes before the nine-hole check, so a card that passes both is
            // reported as ScoringComplete.
            if (playerRounds == null || playerRound == null)
            {
                state.State = EndRoundState.NoActiveRound;
            }
            else if (playerRound.IsFinalized)
            {
                state.State = EndRoundState.RoundFinished;
            }
            else if (competition != null && !competition.IsAcceptingSubmissions())
            {
                state.State = EndRoundState.CompetitionConcluded;
            }
            else if (playerRounds.IsAllScoringComplete())
            {
                state.State = EndRoundState.ScoringComplete;
            }
            else if (playerRounds.IsNineHoleScoringComplete())
            {
                state.State = EndRoundState.Scored9Holes;
            }
            else
            {
                state.State = EndRoundState.ScoringIncomplete;
            }

            return state;
        }

        /// <summary>
        /// Configures an alert builder for a casual round.
        /// </summary>
        /// <param name="roundEndFlow">Instance that provides "next" and "exit" actions with validation</param>
        /// <param name="roundGame"><see cref="RoundGame"/> context around the round being ended.</param>
        /// <param name="alertBuilder">Alert being configured.</param>
        private static void ConfigureCasualPrompt(EndRoundFlow roundEndFlow, RoundGame roundGame, Alert.Builder alertBuilder)
        {
            var title = string.Empty;
            var message = TextResource.EndRoundMessageCasualMainPlayerScoringIncomplete;
            var finishScoringTitle = TextResource.EndRoundActionFinishScoring;
            var exitWithoutSavingTitle = TextResource.EndRoundActionExitWithoutSaving;
            var cancelTitle = TextResource.DialogActionCancel;

            var canSave9Or18 = false;

            // PlayerRounds is used without a null check. This method is reached only for the
            // unfinished states, and GetEndRoundState assigns those only when PlayerRounds is
            // non-null.
            if (roundGame.PlayerRounds.IsNineHoleScoringComplete())
            {
                title = TextResource.EndRoundTitleScorecardIncomplete;
                message = TextResource.EndRoundMessageCasualMainPlayerNineHolesScored;
                finishScoringTitle = TextResource.EndRoundActionSaveNineHoles;
                canSave9Or18 = true;
            }

            alertBuilder.SetTitle(title);
            alertBuilder.SetMessage(message);

            // On the final step, the finish action appears only as "save nine holes". With fewer
            // than nine holes scored, only exit and cancel remain.
            if (!roundEndFlow.IsFinalStep || canSave9Or18)
            {
                alertBuilder.AddAction(finishScoringTitle, AlertActionStyle.Default, _ => roundEndFlow?.OnNext?.Invoke());
            }

            alertBuilder.AddAction(exitWithoutSavingTitle, AlertActionStyle.Destructive, _ => roundEndFlow?.OnExit?.Invoke());
        }

        /// <summary>
        /// Configures an alert builder for a competition round.
        /// </summary>
        /// <param name="roundEndFlow">Instance that provides "next" and "exit" actions with validation.</param>
        /// <param name="alertBuilder">Alert being configured.</param>
        private static void ConfigureCompetitionPrompt(EndRoundFlow roundEndFlow, Alert.Builder alertBuilder)
        {
            var title = string.Empty;
            var message = TextResource.EndRoundMessageCompetitionMainPlayerScoringIncomplete;

            alertBuilder.SetTitle(title);
            alertBuilder.SetMessage(message);

            // On the final step, a competition round offers only withdraw and cancel. Nine scored
            // holes give no save option here.
            if (!roundEndFlow.IsFinalStep)
            {
                alertBuilder.AddAction(TextResource.EndRoundActionFinishScoring, AlertActionStyle.Default, _ => roundEndFlow?.OnNext?.Invoke());
            }

            alertBuilder.AddAction(TextResource.EndRoundActionWithdraw, AlertActionStyle.Destructive, _ => roundEndFlow?.OnExit?.Invoke());
        }
    }
}
