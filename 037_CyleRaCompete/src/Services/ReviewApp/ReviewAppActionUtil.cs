namespace CyleRa.Compete.Services.ReviewApp
{
    /// <summary>
    /// Provides extension methods for <see cref="ReviewAppAction"/> enumerations.
    /// </summary>
    public static class ReviewAppActionUtil
    {
        /// <summary>
        /// Gets the key used for persisting the review application prompt action.
        /// </summary>
        /// <param name="reviewApp">The review application prompt identifier.</param>
        /// <returns></returns>
        public static string Key(this ReviewAppAction reviewApp)
        {
            // These strings are persisted keys, so renaming one loses whatever was stored under
            // the old key.
            switch (reviewApp)
            {
                case ReviewAppAction.GPSScoreTrackingRound:
                    return "GPSScoreTrackingRoundKey";
                case ReviewAppAction.CompetitionScoreSubmission:
                    return "CompetitionScoreSubmissionKey";
                case ReviewAppAction.CompetitionAward:
                    return "CompetitionAwardKey";
            }

            // Every action without a case here gets this same empty key.
            return string.Empty;
        }
    }
}
