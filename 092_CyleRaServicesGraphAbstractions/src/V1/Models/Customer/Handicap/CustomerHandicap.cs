/*
 * One customer handicap: a float value plus a separate display string, a provider id, and a flag
 * marking the primary one.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Handicap
{
    [DataContract]
    public class CustomerHandicap
    {
        [DataMember]
        public float HandicapValue { get; set; }

        [DataMember]
        public int HandicapProviderId { get; set; }

        [DataMember]
        public bool IsPrimary { get; set; }

        [DataMember]
        public string HandicapIndexDisplay { get; set; }
    }
}
