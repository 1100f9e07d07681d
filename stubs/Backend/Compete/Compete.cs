// Stand-in for the Compete app's routes on api.booking.example (courses, /api/v2/scoring, /api/v2/compete, /api/v2/invite, handicap, product subscriptions) and the geo lookup: their routes, kept state and data file.
using Microsoft.AspNetCore.Builder;

namespace Backend
{
    public static partial class Compete
    {
        public static void Map (WebApplication app)
        {
        }
    }
}
