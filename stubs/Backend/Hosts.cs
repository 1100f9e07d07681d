// The hosts the apps call, as their code writes them; each route is answered for its own host.
using System.IO;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace Backend
{
    public static class Hosts
    {
        public const string Booking = "api.booking.example";
        public const string Activity = "activity.example";
        public const string Notifications = "notifications.example";
        public const string Geo = "geo.example";
        public const string Scoring = "scoring.example";
        public const string CourseGps = "course-gps.example";
        public const string SmartPlayDevices = "devices.smartplay.example";
        public const string ReviewsCdn = "reviews-cdn.example";
        public const string AppConfigs = "apps.teetimes.example";
        public const string AppPages = "apps.teebooking.example";
        public const string Weather = "api.openweathermap.org";

        /// <summary>The routes of one host.</summary>
        public static RouteGroupBuilder For (IEndpointRouteBuilder app, string host)
        {
            return app.MapGroup ("").RequireHost (host);
        }

        /// <summary>A data file of Data/, read once at the server's start.</summary>
        public static JsonNode Data (string file)
        {
            return JsonNode.Parse (File.ReadAllText (DataPath (file)));
        }

        /// <summary>Where a file of Data/ lies beside the server.</summary>
        public static string DataPath (string file) => Path.Combine (System.AppContext.BaseDirectory, "Data", file);
    }
}
