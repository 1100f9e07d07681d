/*
 * Data-contract record of a rank for one division id and round id pair; CompetitionStanding keeps
 * a list of them.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class CompetitionLeaderboardData
    {
        [DataMember]
        public int DivisionId { get; set; }

        [DataMember]
        public int RoundId { get; set; }

        [DataMember]
        public int Rank { get; set; }
    }
}
