/*
 * Team layouts, one byte wide; SinglePlayer is the only member.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public enum TeamFormat : byte
    {
        [EnumMember]
        SinglePlayer = 1,
    }
}
