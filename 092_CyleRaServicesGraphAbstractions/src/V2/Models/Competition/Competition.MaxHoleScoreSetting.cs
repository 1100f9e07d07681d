/*
 * How a competition caps each hole's score, stored in one byte and numbered from 1.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum MaxHoleScoreSetting : byte
    {
        [EnumMember]
        NoLimit = 1,
        [EnumMember]
        NetDoubleBogey = 2,
        [EnumMember]
        Custom = 3
    }
}
