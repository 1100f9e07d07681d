// Stand-in for the weather service (api.openweathermap.org) that Compete's scoring screen asks for
// the current conditions: no weather is known here, so every position is answered as not found.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static class Weather
    {
        public static void Map (WebApplication app)
        {
            Hosts.For (app, Hosts.Weather).MapGet ("/data/2.5/weather", () =>
                Results.Json (new { cod = "404", message = "no weather is known for this position" }, statusCode: StatusCodes.Status404NotFound));
        }
    }
}
