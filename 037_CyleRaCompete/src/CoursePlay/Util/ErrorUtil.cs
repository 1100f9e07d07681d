/*
 * Turns known scoring, competition and scorecard exceptions into user-facing alerts.
 * TryHandleError matches the exception type and sends it to the handler for that family. Each
 * handler picks a title and message from the error code, lets the optional callback adjust the
 * builder, then presents the built alert. Callers such as RoundEndUtil fall back to a general
 * error handler when TryHandleError returns false.
 */
using System;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.Util
{
    public static class ErrorUtil
    {
        /// <summary>
        /// Returns true only when the exception matched one of the three handled types and an alert
        /// was presented. Any other exception, including null, returns false and shows nothing.
        /// </summary>
        public static bool TryHandleError(Exception error, Action<Alert.Builder> alertBuilderHandler = null)
        {
            var handled = true;

            switch (error)
            {
                case RoundScoringException roundScoringException:
                    HandleRoundScoringError(roundScoringException, alertBuilderHandler);
                    break;

                case CompetitionException competitionException:
                    HandleCompetitionError(competitionException, alertBuilderHandler);
                    break;

                case ScorecardException scorecardException:
                    HandleScorecardError(scorecardException, alertBuilderHandler);
                    break;

                // Unrecognised exception types are left for the caller to handle.
                default:
                    handled = false;
                    break;
            }

            return handled;
        }

        // Round Error Handlers

        public static void HandleRoundScoringError(RoundScoringException error, Action<Alert.Builder> alertBuilderHandler = null)
        {
            var alertBuilder = new Alert.Builder();

            // Codes not listed here fall through to the generic round title and message.
            switch (error.Error)
            {
                case RoundScoringError.ExistingPlayerRound:
                    alertBuilder.SetTitle(TextResource.ErrorTitleRoundStart).SetMessage(TextResource.ErrorMessageRoundExists);
                    break;

                case RoundScoringError.StartPlayerRound:
                    alertBuilder.SetTitle(TextResource.ErrorTitleRoundStart).SetMessage(TextResource.ErrorMessageRoundStart);
                    break;

                case RoundScoringError.EndPlayerRound:
                    alertBuilder.SetTitle(TextResource.ErrorTitleRoundEnd).SetMessage(TextResource.ErrorMessageRoundEnd);
                    break;

                default:
                    alertBuilder.SetTitle(TextResource.ErrorTitleRoundGeneric).SetMessage(TextResource.ErrorMessageRoundGeneric);
                    break;
            }

            // The callback runs after the defaults are set, so it can override the title or
            // message, or add actions, before Build.
            if (alertBuilderHandler != null)
            {
                alertBuilderHandler.Invoke(alertBuilder);
            }

            // Building happens only after customization, so the presented alert reflects any
            // changes the callback made.
            AlertUtil.PresentAlert(alertBuilder.Build());
        }

        // Competition Error Handlers

        public static void HandleCompetitionError(CompetitionException error, Action<Alert.Builder> alertBuilderHandler = null)
        {
            var alertBuilder = new Alert.Builder();

            switch (error.Error)
            {
                // Both not-yet-started and already-ended reuse the round-start title and differ
                // only in the message.
                case CompetitionError.NotYetStarted:
                    alertBuilder.SetTitle(TextResource.ErrorTitleRoundStart).SetMessage(TextResource.ErrorMessageCompetitionNotStarted);
                    break;

                case CompetitionError.AlreadyEnded:
                    alertBuilder.SetTitle(TextResource.ErrorTitleRoundStart).SetMessage(TextResource.ErrorMessageCompetitionAlreadyEnded);
                    break;

                // Only a message is set here and for InvalidEntry, so the alert carries whatever
                // title the builder has by default unless the callback supplies one.
                case CompetitionError.ScoringNotPermitted:
                    alertBuilder.SetMessage(TextResource.ErrorMessageCompetitionConcluded);
                    break;

                case CompetitionError.InvalidEntry:
                    alertBuilder.SetMessage(TextResource.ErrorMessageCompetitionEntryInvalid);
                    break;

                default:
                    alertBuilder.SetTitle(TextResource.ErrorTitleCompetitionGeneric).SetMessage(TextResource.ErrorMessageCompetitionGeneric);
                    break;
            }

            if (alertBuilderHandler != null)
            {
                alertBuilderHandler.Invoke(alertBuilder);
            }

            AlertUtil.PresentAlert(alertBuilder.Build());
        }

        // Scorecard Error Handlers

        public static void HandleScorecardError(ScorecardException error, Action<Alert.Builder> alertBuilderHandler = null)
        {
            var alertBuilder = new Alert.Builder();

            switch (error.Error)
            {
                // Each scorecard code maps to its own title and message pair. Update failures and
                // scoring-not-permitted share the update title.
                case ScorecardError.ViewFailed:
                    alertBuilder.SetTitle(TextResource.ErrorTitleScorecardView).SetMessage(TextResource.ErrorMessageScorecardView);
                    break;

                case ScorecardError.ScoreUpdateFailed:
                    alertBuilder.SetTitle(TextResource.ErrorTitleScorecardUpdate).SetMessage(TextResource.ErrorMessageScorecardUpdate);
                    break;

                case ScorecardError.ScoringNotPermitted:
                    alertBuilder.SetTitle(TextResource.ErrorTitleScorecardUpdate).SetMessage(TextResource.ErrorMessageScorecardUpdateNotPermitted);
                    break;

                case ScorecardError.FinalizeFailed:
                    alertBuilder.SetTitle(TextResource.ErrorTitleScorecardSubmit).SetMessage(TextResource.ErrorMessageScorecardSubmit);
                    break;

                default:
                    alertBuilder.SetTitle(TextResource.ErrorTitleScorecardGeneric).SetMessage(TextResource.ErrorMessageScorecardGeneric);
                    break;
            }

            if (alertBuilderHandler != null)
            {
                alertBuilderHandler.Invoke(alertBuilder);
            }

            // Presentation happens inside the handler, so these public handlers show the alert
            // themselves and return nothing.
            AlertUtil.PresentAlert(alertBuilder.Build());
        }
    }
}
