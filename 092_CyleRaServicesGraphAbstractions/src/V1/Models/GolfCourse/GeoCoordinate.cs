/*
 * Carries a latitude and longitude pair as decimals, serialized through its [DataMember]
 * properties.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.GolfCourse
{
    [DataContract]
    public class GeoCoordinate
    {
        [DataMember]
        public decimal Latitude { get; set; }
        [DataMember]
        public decimal Longitude { get; set; }
    }
}
