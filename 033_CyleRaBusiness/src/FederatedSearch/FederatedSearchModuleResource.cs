/*
 * Holds fixed display labels for federated search modules. The first four are compile-time
 * constants, while the last three are writable static fields.
 */
namespace CyleRa.Business.FederatedSearch
{
    public static class FederatedSearchModuleResource
    {
        public const string HotDeals = "Hot Deals";
        public const string HotDealsNearMe = "Hot Deals Near Me";
        public const string NearMe = "Near Me";
        public const string NineHoleTeeTimes = "9 Hole Tee Times";
        public static string TopRatedCourses = "Top Rated Courses";
        public static string CoursesNearMe = "Courses Near Me";
        public static string SaturdayTeeTimes = "Saturday Tee Times";
        
    }
}
