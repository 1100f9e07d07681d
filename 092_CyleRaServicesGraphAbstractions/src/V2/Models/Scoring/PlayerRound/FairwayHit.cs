/*
 * Fairway results in one byte. Left, Right, Short and Long are 1 to 4, Hit is 5 and None is 6, so
 * 0 names nothing.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    [DataContract]
    public enum FairwayHit : byte
    {
        [EnumMember]
        Left = 1,
        [EnumMember]
        Right = 2,
        [EnumMember]
        Short = 3,
        [EnumMember]
        Long = 4,
        [EnumMember]
        Hit = 5,
        [EnumMember]
        None = 6
    }
}
