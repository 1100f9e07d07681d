namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses
{
    /// <summary>
    /// Units for distance calculations
    /// </summary>
    public enum DistanceUnit
    {
        /// <summary>
        /// Represents a Miles
        /// </summary>
        Miles = 1,

        /// <summary>
        /// The kilometers
        /// </summary>
        Kilometers = 2,
    }
}
