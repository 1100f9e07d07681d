/*
 * Whether a player takes part in an outing round; 0 names neither choice.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    public enum GolfOutingRoundPlayerStatus
    {
        [EnumMember]
        Playing = 1,
        [EnumMember]
        NotPlaying = 2
    }
}
