namespace CyleRa.CoursePlay.Watch
{
    // Represents the types of requests that could be send from one watch extension to another.
    public enum WatchRequestType
    {
        /// <summary>
        /// Sent as numbers between extensions, so existing values must stay fixed.
        /// </summary>
        Unknown = 0,
        HoleSummaryCreate = 1,
        StrokesUpdate = 2,
        PuttsUpdate = 3,
        AccuracyUpdate = 4,
        PenaltiesUpdate = 5,
        BunkersUpdate = 6,
        HoleChange = 7,
        WakeUp = 8,
        TrackTransitionToActiveState = 9,
        TrackScorecard = 10,
        TrackShowMoreInfo = 11,
        TrackHoleScoringFinished = 12,
        AppStatusUpdate = 13,
        RefreshRoundData = 14
    }

    /// Represents the round scoring input options for watches.
    public enum WatchRoundScoringInputOptions
    {
        /// <summary>
        /// Each value is a separate bit, so options combine with OR, e.g. Putts | Greens = 5.
        /// </summary>
        WatchRoundScoringInputPutts = 1,
        WatchRoundScoringInputFairways = 2,
        WatchRoundScoringInputGreens = 4,
        WatchRoundScoringInputPenalties = 8,
        WatchRoundScoringInputBunkers = 16
    }
}
