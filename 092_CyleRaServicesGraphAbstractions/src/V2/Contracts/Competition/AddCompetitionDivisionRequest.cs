/*
 * Describes a new competition division: a name, a capacity held in a short, and a decimal entry
 * fee.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    [DataContract]
    public class AddCompetitionDivisionRequest
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public short Capacity { get; set; }

        [DataMember]
        public decimal EntryFee { get; set; }
    }
}
