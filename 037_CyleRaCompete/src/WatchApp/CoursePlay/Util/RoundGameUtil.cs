/*
 * Chooses the end-of-round action label and builds the end-round confirmation alerts for the
 * watch. GetEndRoundActionText picks its label from whether the round has a competition and how
 * far scoring has got. Each prompt method fetches the round game from the service on a background
 * task and shows the busy indicator on the UI thread while it waits. It then picks a title, a
 * message and up to three buttons from scoring progress, and competition rounds override the
 * casual choices. The alert is presented on the UI thread, and the caller's save or end handler
 * runs only when its button is tapped.
 */
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using CyleRa.Compete.WatchApp.Core.Errors;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.Models;
using System;
using System.Threading.Tasks;
using WatchTextResource = CyleRa.Compete.WatchApp.Core.Resources.TextResource;

namespace CyleRa.Compete.WatchApp.CoursePlay.Util
{
    public static class RoundGameUtil
    {
        /// <summary>
        /// Competition rounds get SubmitScore once every score is in, or EndRoundActionWithdraw
        /// otherwise. Casual rounds get SaveRound once all holes or nine holes are scored, or
        /// EndRound otherwise. A null round game falls to the casual branch with both flags false,
        /// so it returns EndRound.
        /// </summary>
        public static string GetEndRoundActionText(this WatchRoundGame roundGame)
        {
            // Comparing with true turns a null anywhere in the chain into false.
            var isAllScoringComplete = roundGame?.PlayerRounds?.IsAllScoringComplete() == true;

            string endRoundText;
            // `is object` is a null test, so any non-null Competition marks the round as a
            // competition round.
            if (roundGame?.Competition is object)
            {
                if (isAllScoringComplete)
                {
                    endRoundText = TextResource.SubmitScore;
                }
                else
                {
                    endRoundText = TextResource.EndRoundActionWithdraw;
                }
            }
            else
            {
                var isNineHoleScoringComplete = roundGame?.PlayerRounds?.IsNineHoleScoringComplete() == true;

                if (isAllScoringComplete || isNineHoleScoringComplete)
                {
                    endRoundText = TextResource.SaveRound;
                }
                else
                {
                    endRoundText = TextResource.EndRound;
                }
            }

            return endRoundText;
        }

        /// <summary>
        /// Returns at once and shows the alert later. Every exception in the background work is
        /// caught and passed to HandleError, so nothing reaches the caller.
        /// </summary>
        public static void PromptEndActiveRound(this IProgressViewManager viewManager, IWatchRoundService service, Action saveRoundHandler, Action endRoundHandler)
        {
            Task.Run(async () =>
            {
                try
                {
                    ThreadingUtil.RunOnUiThread(() => viewManager.IsBusy(true));
                    // If the service is null, the awaited task is null and the await throws, so
                    // control goes to the catch block.
                    var roundGame = await service?.GetRoundGame();
                    var isCompetitionRound = roundGame?.IsCompetitionRound == true;
                    var isAllScoringComplete = roundGame?.PlayerRounds?.IsAllScoringComplete() == true;
                    // The busy indicator is cleared before the null check, so it does not stay on
                    // when no round is found.
                    ThreadingUtil.RunOnUiThread(() => viewManager.IsBusy(false));

                    // With no round game, no alert is shown and neither handler runs.
                    if (roundGame is null)
                    {
                        return;
                    }

                    var title = string.Empty;
                    var message = string.Empty;
                    var saveRoundButtonText = string.Empty;
                    var endRoundButtonText = TextResource.EndRoundActionExitWithoutSaving;
                    var cancelButtonText = TextResource.DialogActionCancel;

                    // Defaults for this prompt: the save button is always added, while the end and
                    // cancel buttons appear only if a branch below turns them on.
                    var saveRoundActionEnabled = true;
                    var endRoundActionEnabled = false;
                    var showCancelButton = false;

                    // Casual cases. When all holes are scored there is only a Continue button.
                    // When nine holes are scored the buttons are Save Nine Holes, Exit Without
                    // Saving and Cancel. Otherwise they are Finish Scoring and Exit Without
                    // Saving.
                    if (isAllScoringComplete)
                    {
                        title = TextResource.EndRoundTitleSaveRound;
                        message = WatchTextResource.EndRoundMessageAllScoresComplete;
                        saveRoundButtonText = TextResource.DialogActionContinue;
                    }
                    else if (roundGame?.PlayerRounds?.IsNineHoleScoringComplete() == true)
                    {
                        title = TextResource.EndRoundTitleScorecardIncomplete;
                        message = WatchTextResource.EndRoundMessageCasualNineHolesScored;
                        saveRoundButtonText = TextResource.EndRoundActionSaveNineHoles;
                        endRoundActionEnabled = true;
                        showCancelButton = true;
                    }
                    else
                    {
                        title = TextResource.EndRoundTitleScorecardIncomplete;
                        message = WatchTextResource.EndRoundMessageCasualScoringIncomplete;
                        saveRoundButtonText = TextResource.EndRoundActionFinishScoring;
                        endRoundActionEnabled = true;
                    }

                    // An incomplete competition round replaces the title, the message and both
                    // button texts, but leaves showCancelButton as the branch above set it. With
                    // nine holes scored, the alert therefore shows Finish Scoring, Withdraw and
                    // Cancel, and with fewer holes it shows only the first two.
                    if (isCompetitionRound && !isAllScoringComplete)
                    {
                        title = TextResource.EndRoundTitleScorecardIncomplete;
                        message = WatchTextResource.EndRoundMessageCompetitionScoringIncomplete;
                        saveRoundButtonText = TextResource.EndRoundActionFinishScoring;
                        endRoundButtonText = TextResource.EndRoundActionWithdraw;
                        endRoundActionEnabled = true;
                    }

                    // Actions are added in a fixed order: save, then end, then cancel.
                    var alert = new Alert.Builder()
                        .SetTitle(title)
                        .SetMessage(message);

                    if (saveRoundActionEnabled)
                    {
                        // The save and end callbacks are null-checked, so a caller may pass null
                        // for either one.
                        alert.AddAction(saveRoundButtonText, AlertActionStyle.Default, (a) => { saveRoundHandler?.Invoke(); });
                    }

                    if (endRoundActionEnabled)
                    {
                        alert.AddAction(endRoundButtonText, AlertActionStyle.Destructive, (a) => { endRoundHandler?.Invoke(); });
                    }

                    if (showCancelButton)
                    {
                        // Cancel has no handler, so tapping it runs neither callback.
                        alert.AddAction(cancelButtonText, AlertActionStyle.Cancel, null);
                    }

                    // The alert is built on the background task, but it is presented only on the
                    // UI thread.
                    var builtAlert = alert.Build();
                    ThreadingUtil.RunOnUiThread(() =>
                    {
                        AlertUtil.PresentAlert(builtAlert);
                    });
                }
                catch (Exception ex)
                {
                    // Clears the busy indicator in case the failure came after it was turned on
                    // but before the normal clear.
                    ThreadingUtil.RunOnUiThread(() => viewManager.IsBusy(false));
                    ex.HandleError();
                }
            });
        }

        /// <summary>
        /// A variant for a final end-of-round confirmation. Cancel is always shown, save and end
        /// start disabled, and the end button defaults to EndRound instead of Exit Without Saving.
        /// </summary>
        public static void PromptFinalEndActiveRound(this IProgressViewManager viewManager, IWatchRoundService service, Action saveRoundHandler, Action endRoundHandler)
        {
            Task.Run(async () =>
            {
                try
                {
                    ThreadingUtil.RunOnUiThread(() => viewManager.IsBusy(true));
                    var roundGame = await service?.GetRoundGame();
                    var isCompetitionRound = roundGame?.IsCompetitionRound == true;
                    var isAllScoringComplete = roundGame?.PlayerRounds?.IsAllScoringComplete() == true;
                    ThreadingUtil.RunOnUiThread(() => viewManager.IsBusy(false));

                    if (roundGame is null)
                    {
                        return;
                    }

                    var title = string.Empty;
                    var message = string.Empty;
                    var saveRoundButtonText = string.Empty;
                    var endRoundButtonText = TextResource.EndRound;
                    var cancelButtonText = TextResource.DialogActionCancel;

                    var saveRoundActionEnabled = false;
                    var endRoundActionEnabled = false;
                    var showCancelButton = true;

                    // Each casual case turns on exactly one action beside Cancel: Save when all
                    // holes are scored, Save Nine Holes when nine are scored, or End Round
                    // otherwise.
                    if (isAllScoringComplete)
                    {
                        title = TextResource.EndRoundTitleSaveRound;
                        message = WatchTextResource.EndRoundMessageCasualFinalAllScoresComplete;
                        saveRoundButtonText = TextResource.DialogActionSave;
                        saveRoundActionEnabled = true;
                    }
                    else if (roundGame?.PlayerRounds?.IsNineHoleScoringComplete() == true)
                    {
                        title = WatchTextResource.EndRoundTitleAreYouSure;
                        message = WatchTextResource.EndRoundMessageCasualFinalNineHolesScored;
                        saveRoundButtonText = TextResource.EndRoundActionSaveNineHoles;
                        saveRoundActionEnabled = true;
                    }
                    else
                    {
                        title = WatchTextResource.EndRoundTitleAreYouSure;
                        message = WatchTextResource.EndRoundMessageCasualFinalScoringIncomplete;
                        endRoundActionEnabled = true;
                    }

                    // Competition rounds set both flags explicitly, so the casual choice is fully
                    // overridden. A complete card offers Submit Score, an incomplete one offers
                    // Withdraw, and Cancel is shown in both cases.
                    if (isCompetitionRound)
                    {
                        if (isAllScoringComplete)
                        {
                            title = WatchTextResource.EndRoundTitleAreYouSure;
                            message = WatchTextResource.EndRoundMessageCompetitionFinalAllScoresComplete;
                            saveRoundButtonText = TextResource.SubmitScore;
                            saveRoundActionEnabled = true;
                            endRoundActionEnabled = false;
                        }
                        else
                        {
                            title = WatchTextResource.EndRoundTitleAreYouSure;
                            message = WatchTextResource.EndRoundMessageCompetitionFinalScoringIncomplete;
                            endRoundButtonText = TextResource.EndRoundActionWithdraw;
                            saveRoundActionEnabled = false;
                            endRoundActionEnabled = true;
                        }
                    }

                    // The buttons are assembled and presented the same way as in
                    // PromptEndActiveRound.
                    var alert = new Alert.Builder()
                        .SetTitle(title)
                        .SetMessage(message);

                    if (saveRoundActionEnabled)
                    {
                        alert.AddAction(saveRoundButtonText, AlertActionStyle.Default, (a) => { saveRoundHandler?.Invoke(); });
                    }

                    if (endRoundActionEnabled)
                    {
                        alert.AddAction(endRoundButtonText, AlertActionStyle.Destructive, (a) => { endRoundHandler?.Invoke(); });
                    }

                    if (showCancelButton)
                    {
                        alert.AddAction(cancelButtonText, AlertActionStyle.Cancel, null);
                    }

                    var builtAlert = alert.Build();
                    // Presentation is sent to the UI thread because this code runs on a
                    // thread-pool task.
                    ThreadingUtil.RunOnUiThread(() =>
                    {
                        AlertUtil.PresentAlert(builtAlert);
                    });
                }
                catch (Exception ex)
                {
                    // Any failure, including one from the service call, clears the busy indicator
                    // on the UI thread and is handed to the watch error handler, and no alert is
                    // shown.
                    ThreadingUtil.RunOnUiThread(() => viewManager.IsBusy(false));
                    ex.HandleError();
                }
            });
        }
    }
}
