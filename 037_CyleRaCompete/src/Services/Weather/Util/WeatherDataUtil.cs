using System;
using CyleRa.Compete.Services.Weather.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Services.Weather.Util
{
    /// <summary>
    /// Wind texts for the GPS screen. The wind speed comes in metres per second and shows in
    /// miles per hour; the direction it blows from shows as a compass point.
    /// </summary>
    public static class WeatherDataUtil
    {
        private const double MilesPerHourPerMetrePerSecond = 2.23694;

        private static readonly string[] CompassPoints = { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };

        public static string GetWindSpeedString(WeatherData weatherData)
        {
            if (weatherData == null) return TextResource.ValuePlaceholder;

            return $"{Math.Round(weatherData.WindSpeed * MilesPerHourPerMetrePerSecond):0} mph";
        }

        public static string GetWindDirectionString(WeatherData weatherData)
        {
            if (weatherData == null) return TextResource.ValuePlaceholder;

            var degrees = ((weatherData.WindDirection % 360) + 360) % 360;
            var index = (int)Math.Round(degrees / 22.5) % CompassPoints.Length;
            return CompassPoints[index];
        }
    }
}
