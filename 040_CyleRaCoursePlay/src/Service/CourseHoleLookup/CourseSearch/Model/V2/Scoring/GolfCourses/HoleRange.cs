namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses
{
    /// <summary>
    /// Hole Range filter for Scores
    /// </summary>
    public enum HoleRange
    {
        /// <summary>
        /// Holes 1 through 9
        /// </summary>
        FrontNine = 1,

        /// <summary>
        /// Holes 10 through 18
        /// </summary>
        BackNine = 2,

        /// <summary>
        /// Holes 1 through 18
        /// </summary>
        Eighteen = 3,
    }
}
