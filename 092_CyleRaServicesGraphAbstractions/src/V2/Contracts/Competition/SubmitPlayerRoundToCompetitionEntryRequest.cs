/*
 * Names, by integer id, the played round to submit to a competition entry.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    [DataContract]
    public class SubmitPlayerRoundToCompetitionEntryRequest
    {
        [DataMember]
        public int PlayerRoundId { get; set; }
    }
}
