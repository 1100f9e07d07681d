/*
 * Progress of a challenge stake hole, numbered 1 to 3, so 0 names none.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring
{
    [DataContract]
    public enum ChallengeStakeHoleStatus
    {
        [EnumMember]
        NotStarted = 1,
        [EnumMember]
        InProgress = 2,
        [EnumMember]
        Complete = 3,
    }
}
