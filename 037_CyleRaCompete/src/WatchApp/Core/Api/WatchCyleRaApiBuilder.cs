using CyleRa.Compete.CyleRaApi;
using CyleRa.Compete.Services.GraphApi.Refit;

namespace CyleRa.Compete.WatchApp.Core.Api
{
    /// <summary>
    /// The CyleRa APIs the watch calls itself: the golf courses for its course search. It uses
    /// the app's handler chain and settings.
    /// </summary>
    public class WatchCyleRaApiBuilder
    {
        private readonly CyleRaApiSetup apiSetup = new CyleRaApiSetup();

        public IGolfCoursesApi GolfCoursesApi => apiSetup.GolfCoursesApi;
    }
}
