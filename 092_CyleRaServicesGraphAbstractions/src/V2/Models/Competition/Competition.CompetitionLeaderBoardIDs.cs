/*
 * Leaderboard kinds for a competition, stored in one byte; 0 has no member.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum CompetitionLeaderBoardType : byte
    {
        [EnumMember]
        DivisionalLeaderboards = 1,
        [EnumMember]
        OverallCompetitionLeaderboards = 2,
    }
}
