/*
 * Carries the join code supplied when entering a competition.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    [DataContract]
    public class EnterCompetitionRequest
    {
        [DataMember]
        public string JoinCode { get; set; }
    }
}
