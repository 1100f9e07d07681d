/*
 * A data contract for a city, state and zip location, each kept as a string.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class Location
    {
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string State { get; set; }
        [DataMember]
        public string Zip { get; set; }
    }
}
