/*
 * A plain postal address of six string fields, any of which may be null; both GolfCourse and
 * GolfCourseDetail use it.
 */
namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Common
{    
    public class Address
    {
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string Municipality { get; set; }
        public string StateProvince { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
    }
}
