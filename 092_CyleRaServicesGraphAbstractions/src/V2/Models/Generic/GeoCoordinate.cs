/*
 * Holds latitude and longitude as floats; near longitude 100 the float step is about 7.6e-6
 * degrees.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Generic
{
    [DataContract]
    public class GeoCoordinate
    {
        [DataMember]
        public float Lat { get; set; }

        [DataMember]
        public float Lon { get; set; }
    }
}
