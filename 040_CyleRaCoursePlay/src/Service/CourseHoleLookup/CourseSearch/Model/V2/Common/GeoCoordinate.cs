/*
 * Latitude and longitude as doubles, unlike the decimal pair in SearchCoursesRequestViewModel.
 */
namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Common
{
    public class GeoCoordinate
    {
        public double Lat { get; set; }
        public double Lon { get; set; }
    }
}
