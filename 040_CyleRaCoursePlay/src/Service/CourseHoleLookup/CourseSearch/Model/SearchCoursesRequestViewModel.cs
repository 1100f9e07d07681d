/*
 * A course search query: a decimal latitude and longitude, a distance with its unit, and optional
 * paging values.
 */
namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model
{
    public class SearchCoursesRequestViewModel
    {
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public float Distance { get; set; }
        public DistanceUnit Unit { get; set; }
        /// <summary>
        /// Page and RecordsPerPage are nullable, so a caller may leave them out.
        /// </summary>
        public int? Page { get; set; }
        public int? RecordsPerPage { get; set; }
    }
}
