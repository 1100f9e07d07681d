using System.Threading.Tasks;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.Weather.Models;

namespace CyleRa.Compete.Services.Weather.Interfaces
{
    public interface IWeatherService
    {
        /// <summary>
        /// Throws WeatherDataNotAvailableException when no conditions can be had for the place.
        /// </summary>
        Task<WeatherData> GetCurrentConditions(Coordinate coordinate);
    }
}
