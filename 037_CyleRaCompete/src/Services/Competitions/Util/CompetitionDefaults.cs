namespace CyleRa.Compete.Services.Competitions.Util
{
    /// <summary>
    /// Tunable limits in hours, minutes and golfer counts. The setters are public and static, so a
    /// change applies process-wide to every later read.
    /// </summary>
    public static class CompetitionDefaults
    {
        /// <summary>
        /// The max number of hours a competition can span from the competition start time.
        /// </summary>
        public static int CompetitionSpanHours { get; set; } = 7;

        /// <summary>
        /// The max number of hours a short competition can span from the competition start time.
        /// </summary>
        public static int CompetitionShortSpanHours { get; set; } = 5;

        /// <summary>
        /// The number of minutes before a competition's start time that entries will no longer be accepted.
        /// </summary>
        public static int EntryCutoffMinutes { get; set; } = 60;

        /// <summary>
        /// The number of minutes before a competition's end time that submissions will no longer be accepted.
        /// </summary>
        public static int SubmitCutoffMinutes { get; set; } = 60;

        /// <summary>
        /// The minimum number of golfers or players required in a competition.
        /// </summary>
        public static int MinimumGolferCapacity { get; set; } = 2;

        /// <summary>
        /// The maximum number of golfers or players allowed in a competition.
        /// </summary>
        public static int MaximumGolferCapacity { get; set; } = 110;
    }
}
