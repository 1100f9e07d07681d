/*
 * Tee group ids in one byte; only 0 and 1 are named, and Group_0 is the default.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public enum AvailableTeeGroupIds : byte
    {
        [EnumMember]
        Group_0 = 0,
        [EnumMember]
        Group_1 = 1
    }
}
