namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses
{
    /// <summary>
    /// Tee Marker Gender flag
    /// </summary>
    public enum TeeMarkerGender
    {
        /// <summary>
        /// Represents a Male
        /// </summary>
        Male = 1,

        /// <summary>
        /// Represents a Female
        /// </summary>
        Female = 2
    }
}
