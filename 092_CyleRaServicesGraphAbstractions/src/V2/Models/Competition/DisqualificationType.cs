/*
 * Why a player was disqualified, in one byte; 0 means none and is the default.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum DisqualificationType : byte
    {
        [EnumMember]
        NoDisqualification = 0,
        [EnumMember]
        DidNotFinish = 1,
        [EnumMember]
        ByOwner = 2
    }
}
