/*
 * Pairs a customer number with that customer's outing role, serialized as two members.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public class GolfOutingPlayerRoleEntry
    {
        [DataMember]
        public int CustomerNumber { get; set; }
        [DataMember]
        public GolfOutingPlayerRole PlayerRole { get; set; }
    }
}
