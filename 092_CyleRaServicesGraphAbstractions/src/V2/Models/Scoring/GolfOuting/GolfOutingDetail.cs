/*
 * Concrete outing type that adds paged lists of players and round summaries. GolfOutingBase names
 * it as a KnownType, so it deserializes where the base is declared.
 */
using System.Runtime.Serialization;
using Golf.Abstractions.Paging;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public class GolfOutingDetail : GolfOutingBase
    {
        [DataMember]
        public PagingResult<GolfOutingPlayer> PlayerListPaginated { get; set; }

        [DataMember]
        public PagingResult<GolfOutingRoundSummary> RoundSummariesPaginated { get; set; }
    }
}
