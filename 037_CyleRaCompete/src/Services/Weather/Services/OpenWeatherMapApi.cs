/*
 * Describes the part of an OpenWeatherMap JSON reply that is read: the main block and the wind
 * block, mapped by their JSON names through DataContract attributes. Members absent from the reply
 * keep their defaults, which are 0 for the floats and null for the sea level reading.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.Weather.Services
{
    public static class OpenWeatherMapApi
    {
        [DataContract]
        public class Response
        {
            [DataMember(Name = "main")]
            public Main Main { get; set; }

            [DataMember(Name = "wind")]
            public Wind Wind { get; set; }
        }

        [DataContract]
        public class Main
        {
            [DataMember(Name = "temp")]
            public float Temperature { get; set; }

            [DataMember(Name = "humidity")]
            public float Humidity { get; set; }

            [DataMember(Name = "pressure")]
            public float Pressure { get; set; }

            [DataMember(Name = "sea_level")]
            public float? Sealevel { get; set; }
        }

        [DataContract]
        public class Wind
        {
            [DataMember(Name = "speed")]
            public float Speed { get; set; }

            [DataMember(Name = "deg")]
            public float Direction { get; set; }
        }
    }
}
