/*
 * Moves a player round to a tee group; both ids are nullable, so either may be absent.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class SwapPlayerRoundTeeGroupRequest
    {
        [DataMember]
        public byte? TeeGroupId { get; set; }

        [DataMember]
        public int? PlayerRoundId { get; set; }
    }
}
