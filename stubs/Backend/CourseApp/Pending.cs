using Microsoft.AspNetCore.Builder;
namespace Backend
{
    public static partial class CourseApp
    {
        static void MapCoursePlay (WebApplication app) { }
    }
}
