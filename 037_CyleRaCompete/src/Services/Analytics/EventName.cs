/*
 * Names the app's own analytics events as snake_case strings, nested as Compete.EventName so they
 * stay apart from the Firebase event names in the same namespace. They fit the name argument of
 * Analytics.LogEvent.
 */
namespace CyleRa.Compete.Services.Analytics
{
    public static partial class Compete
    {
        /// <summary>
        /// Fields are static readonly rather than const, so callers read each value at run time
        /// instead of copying it in when they compile.
        /// </summary>
        public static class EventName
        {
            /// <summary>
            /// Public and private variants are separate event names, not one event with a
            /// parameter.
            /// </summary>
            public static readonly string CompetitionCreatedPublic = "competition_created_public";
            public static readonly string CompetitionCreatedPrivate = "competition_created_private";
            public static readonly string ScoreSubmitted = "score_submitted";
            public static readonly string CompetitionCanceled = "competition_canceled";
            public static readonly string CompetitionCompleted = "competition_completed";
            public static readonly string CompetitionJoinedPublic = "competition_joined_public";
            public static readonly string CompetitionJoinedPrivate = "competition_joined_private";
            public static readonly string FriendRequestSent = "friend_request_sent";
            public static readonly string FriendRequestAccepted = "friend_request_accepted";
            public static readonly string FriendRequestDeclined = "friend_request_declined";
            public static readonly string WithdrawfromCompetition = "withdraw_from_competition";
            public static readonly string RemovedFromCompetition = "removed_from_competition";
            /// <summary>
            /// The casual_ prefix groups events from casual rounds under one name stem.
            /// </summary>
            public static readonly string CasualStartRound = "casual_start_round";
            public static readonly string CasualAddGolfers = "casual_add_golfers";
            public static readonly string CasualRemoveGolfer = "casual_remove_golfer";
            public static readonly string CasualQuickScoringModeEnabled = "casual_quick_scoring_mode_enabled";
            public static readonly string CasualExitRoundWithoutSaving = "casual_exit_round_without_saving";
            public static readonly string CasualSubmitScore = "casual_submit_score";
        }
    }
}
