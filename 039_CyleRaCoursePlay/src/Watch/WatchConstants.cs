/*
 * Collects the string names used between the phone app and its watch extension: notification
 * names, the application group identifier, keys for entries in a shared data store, and keys for
 * request messages. Each value is a plain string key, so any code looking up the same entry has to
 * use the identical text.
 */
namespace CyleRa.CoursePlay.Watch
{
    // Constants opf a generic nature.
    public static class WatchConstants
    {
        public const string AppStatusChangeNotification = "AppStatusChangeNotificationN";
        public const string DistanceChangeNotification = "DistanceChangeNotification";
        public const string HoleDidChangeNotification = "HoleDidChangeNotification";
        public const string ParentApplicationDidLaunchNotification = "ParentApplicationDidLaunchNotification";
        public const string ScoringChangeNotification = "ScoringChangeNotification";
        /// <summary>
        /// Identifier of the app group. Data shared through the group is visible only to apps and
        /// extensions that belong to that same group.
        /// </summary>
        public const string ApplicationGroupIdentifier = "group.com.cylera.teetimes";
        /// <summary>
        /// The keys from here on name entries in the shared data store, one for each kind of watch
        /// data.
        /// </summary>
        public const string DataStoreAccuracyInfoKey = "AccuracyInfo";
        public const string DataStoreAppStatusKey = "AppStatus";
        public const string DataStoreBunkerOptionInfoKey = "BunkerOptionInfo";
        public const string DataStoreGreenDistanceKey = "GreenDistance";
        public const string DataStoreHoleInfoKey = "HoleInfo";
        public const string DataStoreHoleScoreSummaryKey = "HoleScoreSummary";
        public const string DataStorePenaltyOptionInfoKey = "PenaltyOptionInfo";
        public const string DataStorePointsOfInterestKey = "PointsOfInterest";
        public const string DataStorePuttOptionInfoKey = "PuttOptionInfo";
        public const string DataStoreRoundScoringInputOptionsKey = "RoundScoringInputOptions";
        public const string DataStoreScoreCardKey = "ScoreCard";
        public const string DataStoreStrokeOptionInfoKey = "StrokeOptionInfo";
        public const string WatchRequestTypeIdentifier = "WatchRequestInfoIndentifier";
        public const string WatchRequestDataKey = "WatchRequestDataKey";
        public const string RoundInProgressLocalNotificationCategoryName = "RoundInProgressLocalNotificationCategoryName";
    }
}
