namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// Texts of the statistics screen.
    /// </summary>
    public static class GpsText
    {
        public static string LoginToViewStatisticsTitle = "Log In";
        public static string LoginToViewStatisticsMessage = "Log in to see your statistics.";
        public static string LoginToViewStatisticsAction = "Log In";
        public static string NineHoles = "9 Holes";
        public static string EighteenHoles = "18 Holes";
        public static string ScoringTitle = "Scoring";
        public static string StrokesTitle = "Scoring Average";
        public static string FairwaysTitle = "Fairways";
        public static string ShortGameTitle = "Short Game";
        public static string HazardsTitle = "Hazards";
        public static string NoStatisticsYet = "Score a round to see these statistics.";
        public static string Par3 = "Par 3";
        public static string Par4 = "Par 4";
        public static string Par5 = "Par 5";
        public static string Front9 = "Front 9";
        public static string Back9 = "Back 9";
        public static string Eagle = "Eagle";
        public static string Birdie = "Birdie";
        public static string Par = "Par";
        public static string Bogey = "Bogey";
        public static string DoubleBogey = "Double";
        public static string TripleBogey = "Triple";
        public static string FairwayLeft = "Left";
        public static string FairwayHit = "Hit";
        public static string FairwayRight = "Right";
        public static string FairwayShort = "Short";
        public static string FairwayLong = "Long";
        public static string PuttsPerRound = "Putts per Round";
        public static string PuttsPerHole = "Putts per Hole";
        public static string UpAndDowns = "Up and Downs";
        public static string SandSaves = "Sand Saves";
        public static string PenaltiesPerRound = "Penalties per Round";
        public static string PenaltiesPar3 = "Par 3 Penalties";
        public static string PenaltiesPar4 = "Par 4 Penalties";
        public static string PenaltiesPar5 = "Par 5 Penalties";
        public static string Bunkers = "Bunkers per Round";
    }
}
