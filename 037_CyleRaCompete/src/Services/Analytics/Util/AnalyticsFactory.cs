/*
 * Builds named analytics LogEvents for competition, friend-request and casual-round actions and
 * passes each one to ReportEvent, which is imported statically from Analytics. Every method
 * creates its own LogEvent.Builder, so calls share no state. Event names come from
 * Compete.EventName, and the competition methods also attach the competition title under
 * Firebase.ParameterName.Value. Creation and join pick the name from the competition's visibility.
 * Cancel and complete use one fixed name and add the title only when a competition is given.
 */
using CyleRa.Compete.Services.Analytics.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using static CyleRa.Compete.Services.Analytics.Util.Analytics;

namespace CyleRa.Compete.Services.Analytics.Util
{
    /// <summary>
    /// "Factory" class for granular Analytic Event reporting
    /// </summary>
    public static class AnalyticsFactory
    {
        /// <param name="competition">Competition (detail) object</param>
        public static void ReportCompetitionCreated(CompetitionDetail competition)
        {
            // The builder starts with a null name, and only the switch below sets it.
            LogEvent.Builder logEventBuilder = new LogEvent.Builder();
            // A null competition throws NullReferenceException here, before anything is reported.
            switch (competition.CompetitionVisibility)
            {
                case CompetitionVisibility.Public:
                    logEventBuilder.SetName(Compete.EventName.CompetitionCreatedPublic);
                    break;
                case CompetitionVisibility.Private:
                    logEventBuilder.SetName(Compete.EventName.CompetitionCreatedPrivate);
                    // There is no default case: a visibility other than Public or Private leaves
                    // the name null, and Build then throws ArgumentNullException from the LogEvent
                    // constructor.
                    break;
            }
            logEventBuilder.AddParameter(Firebase.ParameterName.Value, competition.Title);

            // Build copies the parameter list into an array for the event.
            ReportEvent(logEventBuilder.Build());
        }

        /// <param name="competition">Competition (detail) object</param>
        public static void ReportCompetitionJoined(CompetitionDetail competition)
        {
            // Same flow as ReportCompetitionCreated but with the joined event names, and the same
            // null-name and null-competition cases apply.
            LogEvent.Builder logEventBuilder = new LogEvent.Builder();
            switch (competition.CompetitionVisibility)
            {
                case CompetitionVisibility.Public:
                    logEventBuilder.SetName(Compete.EventName.CompetitionJoinedPublic);
                    break;
                case CompetitionVisibility.Private:
                    logEventBuilder.SetName(Compete.EventName.CompetitionJoinedPrivate);
                    break;
            }
            logEventBuilder.AddParameter(Firebase.ParameterName.Value, competition.Title);

            ReportEvent(logEventBuilder.Build());
        }

        /// <param name="competition">Competition (detail) object</param>
        public static void ReportCompetitionCancelled(CompetitionDetail competition)
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.CompetitionCanceled);
            // Unlike creation and join, a null competition is allowed here, and the event is then
            // reported with no parameters.
            if (competition != null)
            {
                logEventBuilder.AddParameter(Firebase.ParameterName.Value, competition.Title);
            }

            // The event is reported even without a competition, so every call produces one event.
            ReportEvent(logEventBuilder.Build());
        }

        /// <param name="competition">Competition (detail) object</param>
        public static void ReportCompetitionCompleted(CompetitionDetail competition)
        {
            // Same shape as ReportCompetitionCancelled: a fixed name, with the title only when a
            // competition is given.
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.CompetitionCompleted);
            if (competition != null)
            {
                logEventBuilder.AddParameter(Firebase.ParameterName.Value, competition.Title);
            }

            ReportEvent(logEventBuilder.Build());
        }

        /// <summary>
        /// This method and all the ones below take no input and report an event that carries only
        /// its name.
        /// </summary>
        public static void ReportCompetitionEntryWithdrawn()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.WithdrawfromCompetition);

            ReportEvent(logEventBuilder.Build());
        }

        public static void ReportCompetitionEntryRemoved()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.RemovedFromCompetition);

            ReportEvent(logEventBuilder.Build());
        }

        /// <summary>
        /// Friend-request events carry no detail about the request or the people involved.
        /// </summary>
        public static void ReportFriendRequestSent()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.FriendRequestSent);

            ReportEvent(logEventBuilder.Build());
        }

        public static void ReportFriendRequestAccepted()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.FriendRequestAccepted);

            ReportEvent(logEventBuilder.Build());
        }

        public static void ReportFriendRequestDeclined()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.FriendRequestDeclined);

            ReportEvent(logEventBuilder.Build());
        }

        /// <summary>
        /// Record and track Casual golf start rounds.
        /// </summary>
        public static void ReportCasualStartRound()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.CasualStartRound);

            ReportEvent(logEventBuilder.Build());
        }

        /// <summary>
        /// Record and track when the user adds groups/players to a casual round.
        /// </summary>
        public static void ReportCasualAddGolfers()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.CasualAddGolfers);

            ReportEvent(logEventBuilder.Build());
        }

        public static void ReportCasualRemoveGolfer()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.CasualRemoveGolfer);

            ReportEvent(logEventBuilder.Build());
        }

        public static void ReportCasualQuickScoringModeEnabled()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.CasualQuickScoringModeEnabled);

            ReportEvent(logEventBuilder.Build());
        }

        public static void ReportCasualExitRoundWithoutSaving()
        {
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.CasualExitRoundWithoutSaving);

            ReportEvent(logEventBuilder.Build());
        }

        /// <summary>
        /// Record and track when a group saves a casual round (during or after play);
        /// </summary>
        public static void ReportCasualSubmitScore()
        {
            // Each call reports one event, with no score data attached.
            LogEvent.Builder logEventBuilder = new LogEvent.Builder()
                .SetName(Compete.EventName.CasualSubmitScore);

            ReportEvent(logEventBuilder.Build());
        }
    }
}
