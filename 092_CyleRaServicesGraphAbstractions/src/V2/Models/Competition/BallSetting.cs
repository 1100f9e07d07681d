/*
 * Ball rules for a competition, one byte wide, with a single member.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum BallSetting : byte
    {
        [EnumMember]
        OwnBall = 1,
    }
}
