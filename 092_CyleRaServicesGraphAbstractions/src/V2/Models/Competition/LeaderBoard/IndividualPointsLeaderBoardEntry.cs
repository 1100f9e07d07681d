/*
 * Individual leaderboard entry that adds a nullable points total to the shared player fields.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard
{
    [DataContract]
    public sealed class IndividualPointsLeaderBoardEntry : IndividualLeaderBoardEntryBase
    {
        [DataMember]
        public int? TotalPoints { get; set; }
    }
}
