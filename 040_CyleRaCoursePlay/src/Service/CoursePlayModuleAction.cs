namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// The keys of the user actions that the round setup rows and golfer lists raise; screens
    /// compare the key they receive against these.
    /// </summary>
    public static class CoursePlayModuleAction
    {
        public const string OnRoundSetupUserSelect = "OnRoundSetupUserSelect";
        public const string SelectStartingHole = "SelectStartingHole";
        public const string SelectTeeBox = "SelectTeeBox";
        public const string AddGolferToRound = "AddGolferToRound";
        public const string SelectScoringType = "SelectScoringType";
        public const string SelectStatTracking = "SelectStatTracking";
        public const string ExplainDefineHandicap = "ExplainDefineHandicap";
        public const string SetHandicapPercentage = "SetHandicapPercentage";
        public const string SetSkinValue = "SetSkinValue";
        public const string SetTeams = "SetTeams";
        public const string ToggleHandicapScoring = "ToggleHandicapScoring";
        public const string TogglePickups = "TogglePickups";
        public const string ToggleCarryover = "ToggleCarryover";
    }
}
