namespace CyleRa.Compete.WatchApp.Core.Resources
{
    /// <summary>
    /// The watch's display text, in the same words as the phone's.
    /// </summary>
    public static class TextResource
    {
        public static string CasualPlayWarningMessage = "Casual play warning.";
        public static string CasualPlayWarningTitle = "Casual play warning";
        public static string EndRound = "End round";
        public static string EndRoundMessageAllScoresComplete = "All scores complete.";
        public static string EndRoundMessageCasualFinalAllScoresComplete = "Casual final all scores complete.";
        public static string EndRoundMessageCasualFinalNineHolesScored = "Casual final nine holes scored.";
        public static string EndRoundMessageCasualFinalScoringIncomplete = "Casual final scoring incomplete.";
        public static string EndRoundMessageCasualNineHolesScored = "Casual nine holes scored.";
        public static string EndRoundMessageCasualScoringIncomplete = "Casual scoring incomplete.";
        public static string EndRoundMessageCompetitionFinalAllScoresComplete = "Competition final all scores complete.";
        public static string EndRoundMessageCompetitionFinalScoringIncomplete = "Competition final scoring incomplete.";
        public static string EndRoundMessageCompetitionScoringIncomplete = "Competition scoring incomplete.";
        public static string EndRoundTitleAreYouSure = "Are you sure";
        public static string QuickPlay = "Quick play";
        public static string ResumeRound = "Resume round";
    }
}
