// Stand-in for the social service (profiles, friends, privacy, reservation invites; /social and /api/v1/customer on api.booking.example), the activity feed (activity.example) and device registration (notifications.example), shared by both apps: their routes, kept state and data file.
using Microsoft.AspNetCore.Builder;

namespace Backend
{
    public static partial class Social
    {
        public static void Map (WebApplication app)
        {
        }
    }
}
