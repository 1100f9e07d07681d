/*
 * Decides what happens when the user asks to start a competition round or join a group round:
 * start the new round, resume a saved round, or first ask the user to deal with the saved round.
 * Both extension methods return at once and do their work on a background task. That task reads
 * the saved round game from the round scoring service and shows busy state on the view manager
 * around the service calls. Navigation goes through local functions that post RoundController
 * calls to the UI thread. Ending a saved round runs on yet another task, and the new round is set
 * up only after the end succeeds. Every service is fetched from Locator on each access, so all of
 * them must be registered before either method runs.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Errors;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring;

namespace CyleRa.Compete.CoursePlay.Util
{
    public static class RoundStartUtil
    {
        /// <summary>
        /// These properties resolve through Locator on every read; nothing is cached in this class.
        /// </summary>
        static IRoundScoringService RoundScoringService => Locator.Get<IRoundScoringService>();
        static ICompetitionsService CompetitionsService => Locator.Get<ICompetitionsService>();
        static ICompetitionEntriesService EntriesService => Locator.Get<ICompetitionEntriesService>();

        static IRoundStartController RoundController => Locator.Get<IRoundStartController>();

        /// <summary>
        /// competitionDetails may be null; every read of it is null-conditional, and the caller
        /// does not wait for the outcome.
        /// </summary>
        public static void TryStartRound(this IProgressViewManager viewManager, CompetitionMetadata competitionDetails)
        {
            var competition = competitionDetails?.Competition;

            // With no round config nothing happens at all: no busy state, no alert, no navigation.
            var roundConfig = RoundConfigFactory.CreateForCompetition(competitionDetails);
            if (roundConfig == null)
                return;

            Task.Run(async () =>
            {
                // check entry submission

                viewManager.InvokeIsBusy(true);
                // A null roundGame means no round is saved, and the three saved values below are
                // then null as well.
                var roundGame = await RoundScoringService?.GetRoundGame();
                var savedPlayerRound = roundGame?.PlayerRound;
                var savedCompetition = roundGame?.Competition;
                var savedGolfCourse = roundGame?.GolfCourse;

                CompetitionDivisionEntry divisionEntry = null;
                if (savedCompetition != null)
                {
                    try
                    {
                        // The division id is read from the saved copy before that copy is
                        // replaced; it falls back to 0 when there is no default division.
                        var divisionId = savedCompetition?.GetDefaultDivision()?.DivisionId ?? 0;

                        // Re-fetches the saved competition so the acceptance checks below use
                        // current details; from here on savedCompetition is the fetched object.
                        savedCompetition = await CompetitionsService.GetCompetitionDetailAsync(savedCompetition.CompetitionId);
                        // divisionEntry stays null when no competition is saved, which keeps the
                        // entry-validity branch below from being taken.
                        divisionEntry = await EntriesService.GetMyCompetitionEntryAsync(savedCompetition, divisionId);

                    }
                    catch (Exception ex)
                    {
                        // The saved round is kept; the error is reported and nothing else is shown.
                        viewManager.InvokeIsBusy(false);
                        // The unqualified ErrorUtil gets the first chance; only when it returns
                        // false does Errors.ErrorUtil.HandleError report the exception.
                        if (!ErrorUtil.TryHandleError(ex))
                        {
                            Errors.ErrorUtil.HandleError(ex);
                        }
                        return;
                    }
                }

                // Busy state is cleared before any navigation or alert on this path, because the
                // alerts below wait for the user.
                viewManager.InvokeIsBusy(false);

                // With no saved round game, the choice rests only on whether the metadata carries
                // a player round id for the current user.
                if (roundGame == null)
                {
                    var playerRoundId = competitionDetails?.CurrentUserPlayerRound?.PlayerRoundId;
                    if (playerRoundId != null)
                    {
                        // Resume saved incomplete round
                        await RoundScoringService.ResumePlayerRound(
                            playerRoundId: playerRoundId.Value,
                            competitionId: competition?.CompetitionId);

                        // After the resume call completes, control goes to round scoring instead
                        // of setting up a new round.
                        ContinueToCourseSelect();
                    }
                    else
                    {
                        // No saved incomplete round, start selected round
                        ContinueToNewRound();
                    }
                    return;
                }

                // Has casual saved incomplete round
                if (Equals(competition?.CompetitionId, savedCompetition?.CompetitionId))
                {
                    // Resume saved incomplete round
                    ContinueToCourseSelect();
                    return;
                }

                // Saved round has been finalized
                if (savedPlayerRound != null && savedPlayerRound.IsFinalized)
                {
                    // A finalized saved round is ended without saving and the new round is set up,
                    // without asking the user.
                    EndRoundBeforeContinuing(false);
                    return;
                }
               
                // The saved competition no longer takes submissions, so the only choice offered is
                // OK, which ends the saved round and moves on.
                if (savedCompetition != null && !savedCompetition.IsAcceptingSubmissions())
                {
                    var title = string.Format(TextResource.ActiveRoundTitleCompetitionExistingRoundFormat, savedCompetition?.Title);
                    var message = TextResource.ActiveRoundMessageCompetitionNotAcceptingSubmissions;
                    var alert = new Alert.Builder()
                        .SetTitle(title)
                        .SetMessage(message)
                        .AddAction(TextResource.DialogActionOK, AlertActionStyle.Default, a =>
                        {
                            EndRoundBeforeContinuing(false);
                        })
                        .Build();

                    AlertUtil.PresentAlert(alert);
                }
                else if (savedCompetition != null && (divisionEntry == null || divisionEntry.IsDisqualified || divisionEntry.IsWithdrawn))
                {
                    var title = string.Format(TextResource.ActiveRoundTitleCompetitionExistingRoundFormat, savedCompetition?.Title);
                    var message = TextResource.ErrorMessageCompetitionEntryInvalid;
                    var alert = new Alert.Builder()
                        .SetTitle(title)
                        .SetMessage(message)
                        .AddAction(TextResource.DialogActionOK, AlertActionStyle.Default, a =>
                        {
                            EndRoundBeforeContinuing(false);
                        })
                        .Build();

                    AlertUtil.PresentAlert(alert);
                }
                else
                {
                    // Otherwise the user picks between continuing the saved round and discarding
                    // it. The wording is casual by default; a saved competition switches the
                    // title, the message and the destructive label to withdraw.
                    var title = string.Format(TextResource.ActiveRoundTitleCasualExistingRoundFormat, savedGolfCourse?.CourseName);
                    var message = TextResource.ActiveRoundMessageCasualEndRoundBeforeContinuing;
                    var firstAction = TextResource.EndRoundActionFinishScoring;
                    var lastAction = TextResource.EndRoundActionExitWithoutSaving;
                    var cancelAction = TextResource.DialogActionCancel;
                    if (savedCompetition != null)
                    {
                        title = string.Format(TextResource.ActiveRoundTitleCompetitionExistingRoundFormat, savedCompetition?.Title);
                        message = TextResource.ActiveRoundMessageCompetitionEndRoundBeforeContinuing;
                        lastAction = TextResource.EndRoundActionWithdraw;
                    }

                    var alert = new Alert.Builder()
                        .SetTitle(title)
                        .SetMessage(message)
                        .AddAction(firstAction, AlertActionStyle.Default, a =>
                        {
                            // Finish scoring resumes the saved round, and the requested round is
                            // not started.
                            ContinueToCourseSelect();
                        })
                        .AddAction(lastAction, AlertActionStyle.Destructive, a =>
                        {
                            // Both the exit and the withdraw labels run the same path: end the
                            // saved round without saving, then set up the new round.
                            EndRoundBeforeContinuing(false);
                        })
                        .AddAction(cancelAction, AlertActionStyle.Cancel)
                        .Build();

                    // The cancel action has no handler, so dismissing the alert leaves the saved
                    // round and the screen unchanged.
                    AlertUtil.PresentAlert(alert);
                }
            });

            void ContinueToCourseSelect()
            {
                // Posts RoundController.ContinueToRoundScoring to the UI thread through the view
                // manager.
                ThreadingUtil.RunOnUiThread(viewManager, RoundController.ContinueToRoundScoring);
            }

            void ContinueToNewRound()
            {
                ThreadingUtil.RunOnUiThread(viewManager, () =>
                {
                    // Uses the competition and round config captured when TryStartRound was
                    // called, not anything read from the saved round.
                    RoundController.SetupCompetitionRound(competitionDetails?.Competition, roundConfig);
                });
            }

            // Every caller here passes false, so the else branch is the one taken; true would end
            // the round through EndPlayerRound(true) instead.
            void EndRoundBeforeContinuing(bool saveRound)
            {
                // Runs on its own task because it is called both from the outer task and from
                // alert action handlers.
                Task.Run(async () =>
                {
                    viewManager.InvokeIsBusy(true);
                    try
                    {
                        if (saveRound)
                        {
                            await RoundScoringService.EndPlayerRound(true);
                        }
                        else
                        {
                            await RoundEndUtil.EndPlayerRoundWithoutSaving(RoundScoringService);
                        }
                        // The new round is set up only after ending succeeds; on an exception the
                        // error is reported and no navigation happens.
                        ContinueToNewRound();
                    }
                    catch (Exception ex)
                    {
                        if (!ErrorUtil.TryHandleError(ex))
                        {
                            Errors.ErrorUtil.HandleError(ex);
                        }
                    }
                    // Outside the try, so busy state is cleared after both success and a handled
                    // failure.
                    viewManager.InvokeIsBusy(false);
                });
            }
        }

        /// <summary>
        /// A lighter version of TryStartRound: it makes no competition checks, so any saved round
        /// leads to the three-choice prompt. playerRoundId is used only to set up the group round.
        /// </summary>
        public static void TryJoiningGroupRound(this IProgressViewManager viewManager, int playerRoundId)
        {
            var roundConfig = RoundConfigFactory.CreateForGroupScoring();
            if (roundConfig == null)
                return;

            Task.Run(async () =>
            {
                viewManager.InvokeIsBusy(true);
                // Same saved-round lookup as in TryStartRound, but with no refresh of the
                // competition and no error handling around it.
                var roundGame = await RoundScoringService?.GetRoundGame();
                var savedCompetition = roundGame?.Competition;
                var savedGolfCourse = roundGame?.GolfCourse;
                viewManager.InvokeIsBusy(false);

                if (roundGame == null)
                {
                    // With nothing saved, the group round is joined at once with no prompt.
                    ContinueToNewGroupRound();
                    return;
                }

                var title = string.Format(TextResource.ActiveRoundTitleCasualExistingRoundFormat, savedGolfCourse?.CourseName);
                var message = TextResource.ActiveRoundMessageEndCasualRoundBeforeContinuing;
                var firstAction = TextResource.EndRoundActionFinishScoring;
                var lastAction = TextResource.EndRoundActionExitWithoutSaving;
                var cancelAction = TextResource.DialogActionCancel;
                // A saved competition round switches the title, the message and the destructive
                // label to withdraw, as in TryStartRound.
                if (savedCompetition != null)
                {
                    title = string.Format(TextResource.ActiveRoundTitleCompetitionExistingRoundFormat, savedCompetition?.Title);
                    message = TextResource.ActiveRoundMessageEndCompetitionRoundBeforeContinuing;
                    lastAction = TextResource.EndRoundActionWithdraw;
                }

                var alert = new Alert.Builder()
                    .SetTitle(title)
                    .SetMessage(message)
                    .AddAction(firstAction, AlertActionStyle.Default, a =>
                    {
                        // Finish scoring resumes the saved round, and the group round is not
                        // joined.
                        ContinueToCourseSelect();
                    })
                    .AddAction(lastAction, AlertActionStyle.Destructive, a =>
                    {
                        // Discarding the saved round leads to joining the group round once the end
                        // call succeeds.
                        EndGroupRoundBeforeContinuing(false);
                    })
                    .AddAction(cancelAction, AlertActionStyle.Cancel)
                    .Build();

                AlertUtil.PresentAlert(alert);
            });

            void ContinueToCourseSelect()
            {
                ThreadingUtil.RunOnUiThread(viewManager, RoundController.ContinueToRoundScoring);
            }

            void ContinueToNewGroupRound()
            {
                // Passes the captured playerRoundId and group-scoring config to the controller on
                // the UI thread.
                ThreadingUtil.RunOnUiThread(viewManager, () => { RoundController.SetupGroupScoringRound(playerRoundId, roundConfig); });
            }

            // The only caller passes false, so the round always ends without saving here.
            void EndGroupRoundBeforeContinuing(bool saveRound)
            {
                Task.Run(async () =>
                {
                    viewManager.InvokeIsBusy(true);
                    try
                    {
                        if (saveRound)
                        {
                            await RoundScoringService.EndPlayerRound(true);
                        }
                        else
                        {
                            await RoundEndUtil.EndPlayerRoundWithoutSaving(RoundScoringService);
                        }
                        // Joins the group round only if ending the saved round did not throw.
                        ContinueToNewGroupRound();
                    }
                    catch (Exception ex)
                    {
                        if (!ErrorUtil.TryHandleError(ex))
                        {
                            Errors.ErrorUtil.HandleError(ex);
                        }
                    }
                    // Cleared after both success and a handled failure.
                    viewManager.InvokeIsBusy(false);
                });
            }
        }
    }
}
