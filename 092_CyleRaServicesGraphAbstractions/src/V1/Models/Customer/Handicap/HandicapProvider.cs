/*
 * Pairs a handicap provider id with its description; the id field matches CustomerHandicap's by
 * name and type.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Handicap
{
    [DataContract]
    public class HandicapProvider
    {
        [DataMember]
        public int HandicapProviderId { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
