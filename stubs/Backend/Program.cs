// Stand-in for the servers the two golf apps call (api.booking.example, activity.example,
// notifications.example, geo.example, scoring.example, course-gps.example,
// devices.smartplay.example, reviews-cdn.example, apps.teetimes.example, apps.teebooking.example
// and the weather service),
// which cannot be had here. One small server on this machine (its port in appsettings.json)
// answers each host's routes: the host program sends the apps' requests here with the original
// host in the Host header. State lives in memory for the server's life; the invented data it
// starts from is in Data/. Start: dotnet run --project stubs/Backend
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static class Program
    {
        public static void Main (string[] args)
        {
            var builder = WebApplication.CreateBuilder (args);
            var app = builder.Build ();
            app.Use (async (context, next) => {
                await next ();
                Console.WriteLine (context.Response.StatusCode + " " + context.Request.Method + " " + context.Request.Host + context.Request.Path + context.Request.QueryString);
            });
            Accounts.Map (app);
            Social.Map (app);
            Compete.Map (app);
            CourseApp.Map (app);
            Weather.Map (app);
            RemoteConfig.Map (app);
            app.MapFallback ((HttpContext context) => {
                Console.WriteLine ("unanswered:");
                return Results.NotFound ();
            });
            app.Run ();
        }
    }
}
