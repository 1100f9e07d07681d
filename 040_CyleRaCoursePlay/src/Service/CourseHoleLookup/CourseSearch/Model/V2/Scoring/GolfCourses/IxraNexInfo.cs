/*
 * Descriptive course profile held in GolfCourseDetail.IxraNexInfo: amenity flags, free-text
 * attributes, string lists, optional ids and a nested review summary.
 */
namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses
{
    public class IxraNexInfo
    {
        /// <summary>
        /// Flags are non-nullable bools, so an unknown value reads as false.
        /// </summary>
        public bool Active { get; set; }
        public bool CaddiesAvailable { get; set; }
        public string Description { get; set; }
        public string DressCode { get; set; }
        public bool DrivingRangeAvailable { get; set; }
        public string FairwayType { get; set; }
        /// <summary>
        /// List attributes are string arrays, which may be null as well as empty.
        /// </summary>
        public string[] FoodAndBeverage { get; set; }
        public bool GolfSchoolAvailable { get; set; }
        public string GolfSeason { get; set; }
        public string GreenType { get; set; }
        /// <summary>
        /// IxraNexId, ThumbnailId and YearBuilt are nullable, so a missing value stays distinct
        /// from 0.
        /// </summary>
        public int? IxraNexId { get; set; }
        public bool MetalSpikesAllowed { get; set; }
        public string Name { get; set; }
        public string[] OtherActivities { get; set; }
        public string[] OtherFacilities { get; set; }
        public string[] OtherSports { get; set; }
        public bool PitchingChippingAvailable { get; set; }
        public bool PuttingGreenAvailable { get; set; }
        public bool RentalCartsAvailable { get; set; }
        public bool RentalClubsAvailable { get; set; }
        public string ShortName { get; set; }
        public string Style { get; set; }
        public bool TeachingProAvailable { get; set; }
        public int? ThumbnailId { get; set; }
        public string ThumbnailUrl { get; set; }
        public string Type { get; set; }
        public string Website { get; set; }
        public int? YearBuilt { get; set; }

        /// <summary>
        /// May be null when no review data is attached.
        /// </summary>
        public IxraNexReviewSummary ReviewSummary { get; set; }
    }
}
