/*
 * Parameterless exception type signalling that weather data could not be obtained.
 */
using System;
using CyleRa.Compete.Services.Weather.Models;
namespace CyleRa.Compete.Services.Weather.Interfaces
{
    public class WeatherDataNotAvailableException: Exception
    {
        public WeatherDataNotAvailableException():base()
        {
        }
    }
}
