/*
 * Carries one page of course search results back to the caller, with each item pairing a
 * GolfCourseDetail with a float score, distance and unit, plus paging values and totals.
 */
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses;

namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model
{
    public class CourseListResponseViewModel
    {
        public CourseInformationViewModel[] Items { get; set; }
        public PagingViewModel Paging { get; set; }
        public int TotalPages { get; set; }
        public int TotalRecords { get; set; }
    }
    
    public class CourseInformationViewModel
    {
        public GolfCourseDetail Data { get; set; }
        /// <summary>
        /// Score and Distance are floats here but doubles in DistanceSortSearchResult, so copying
        /// between them needs an explicit narrowing cast.
        /// </summary>
        public float Score { get; set; }
        public float Distance { get; set; }
        public DistanceUnit DistanceUnit { get; set; }
    }
    
    public class PagingViewModel
    {
        public int Offset { get; set; }
        public int Page { get; set; }
        public int RecordsPerPage { get; set; }
    }
}
