using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.Weather.Interfaces;
using CyleRa.Compete.Services.Weather.Models;
using Newtonsoft.Json;

namespace CyleRa.Compete.Services.Weather.Services
{
    /// <summary>
    /// Current conditions at a place from OpenWeatherMap's current weather call, in metric
    /// units (temperature in Celsius, pressure in hPa, wind in m/s).
    /// </summary>
    public class OpenWeatherMapService : IWeatherService
    {
        public static string BaseUrl { get; set; } = "https://api.openweathermap.org/data/2.5/";

        public static string AppId { get; set; } = "<OPENWEATHERMAP_APP_ID>";

        /// <summary>
        /// The handler under the client; null uses the platform's default.
        /// </summary>
        public static HttpMessageHandler MessageHandler { get; set; }

        public async Task<WeatherData> GetCurrentConditions(Coordinate coordinate)
        {
            if (!coordinate.IsValid)
            {
                throw new WeatherDataNotAvailableException();
            }

            var query = string.Format(CultureInfo.InvariantCulture, "weather?lat={0}&lon={1}&units=metric&appid={2}",
                coordinate.Latitude, coordinate.Longitude, Uri.EscapeDataString(AppId));

            try
            {
                using (var client = MessageHandler == null ? new HttpClient() : new HttpClient(MessageHandler, false))
                {
                    client.BaseAddress = new Uri(BaseUrl);
                    var json = await client.GetStringAsync(query);
                    var response = JsonConvert.DeserializeObject<OpenWeatherMapApi.Response>(json);
                    if (response?.Main == null)
                    {
                        throw new WeatherDataNotAvailableException();
                    }

                    return new WeatherData
                    {
                        Timestamp = DateTime.UtcNow,
                        Humidity = response.Main.Humidity,
                        Temperature = response.Main.Temperature,
                        SealevelPressure = response.Main.Sealevel ?? response.Main.Pressure,
                        WindSpeed = response.Wind?.Speed ?? 0,
                        WindDirection = response.Wind?.Direction ?? 0
                    };
                }
            }
            catch (WeatherDataNotAvailableException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new WeatherDataNotAvailableException();
            }
        }
    }
}
