// Stand-in for the course app's routes (facilities, tee times, checkout, wallet, reservations, store, rewards, notifications, quick links, SmartPlay, course play on scoring.example and course-gps.example): their routes, kept state and data file.
using Microsoft.AspNetCore.Builder;

namespace Backend
{
    public static partial class CourseApp
    {
        public static void Map (WebApplication app)
        {
        }
    }
}
