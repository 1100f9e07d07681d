/*
 * Plain holder for one weather reading at a point in time; this type does not fix the units.
 */
using System;
namespace CyleRa.Compete.Services.Weather.Models
{
    public class WeatherData
    {
        public DateTime Timestamp { get; set; }
        
        public float Humidity { get; set; }
        public float Temperature { get; set; }
        public float SealevelPressure { get; set; }
        public float WindSpeed { get; set; }
        public float WindDirection { get; set; }
    }
}
