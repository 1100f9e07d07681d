/*
 * Carries only a player round id, as one serialized int.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public class UnArchivedPlayerRound
    {
        [DataMember]
        public int PlayerRoundId { get; set; }
    }
}
