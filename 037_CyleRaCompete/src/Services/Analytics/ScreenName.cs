/*
 * Names the app's screens for screen tracking, as readable text with spaces rather than the
 * snake_case used for event names. These strings fit the screenName argument of
 * Analytics.SetScreen, which pairs them with a view's class name.
 */
namespace CyleRa.Compete.Services.Analytics
{
    public static partial class  Compete
    {
        /// <summary>
        /// Lives in the partial Compete class next to Compete.EventName, so screens and events
        /// share one prefix.
        /// </summary>
        public static class ScreenName
        {
            public static readonly string Home = "Home";
            public static readonly string CompetitionSearch = "Competition Search";
            public static readonly string CompetitionDetails = "Competition Details";
            public static readonly string GPSHome = "GPS Home";
            public static readonly string GPSCasualSetup = "GPS Casual Setup";
            public static readonly string GPSScoring = "GPS & Scoring";
            public static readonly string Leaderboard = "Leaderboard";
            public static readonly string SubmitScore = "Submit Score";
            public static readonly string ScoreSubmissionConfirmation = "Score Submission Confirmation";
            public static readonly string Profile = "Profile";
            /// <summary>
            /// Sub-screens use "Parent - Child" with a spaced hyphen, so all Profile screens begin
            /// with the same text and sort together.
            /// </summary>
            public static readonly string ProfileActivity = "Profile - Activity";
            public static readonly string ProfileFriends = "Profile - Friends";
            public static readonly string ProfileEdit = "Profile - Edit";
            public static readonly string FindFriends = "Find Friends";
            public static readonly string RoundHistory = "Round History";
            public static readonly string Statistics = "Statistics";
            /// <summary>
            /// The four creation steps share the "Competition Creation - " prefix, in the order
            /// Type, Course Selection, Details, Confirm.
            /// </summary>
            public static readonly string CompetitionCreationType = "Competition Creation - Type";
            public static readonly string CompetitionCreationCourseSelection = "Competition Creation - Course Selection";
            public static readonly string CompetitionCreationDetails = "Competition Creation - Details";
            public static readonly string CompetitionCreationConfirm = "Competition Creation - Confirm";
            public static readonly string MyCompetitions = "My Competitions";
            public static readonly string Notifications = "Notifications";
            public static readonly string Menu = "Menu";
            public static readonly string Settings = "Settings";
            /// <summary>
            /// EditCompetition stands apart from the creation steps, with no shared prefix.
            /// </summary>
            public static readonly string EditCompetition = "Edit Competition";
        }
    }
}
