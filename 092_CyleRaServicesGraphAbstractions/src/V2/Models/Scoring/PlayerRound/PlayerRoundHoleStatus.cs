/*
 * Hole states in a player round; NotStarted shares 1 with Unscored, so the two compare equal, and
 * 0 names none.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public enum PlayerRoundHoleStatus
    {
        [EnumMember]
        Unscored = 1,
        [EnumMember]
        Scored = 2,
        [EnumMember]
        Conceded = 3,
        [EnumMember]
        HoleNotPlayed = 4,

        // Names the app uses for the members above.
        [EnumMember]
        NotStarted = Unscored
    }
}
