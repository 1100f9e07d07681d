/*
 * Penalty levels; Undefined is 0 and the default, Low is 1 and High is 2.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common
{
    [DataContract]
    public enum PenaltyType
    {
        [EnumMember]
        Undefined = 0,

        [EnumMember]
        Low = 1,

        [EnumMember]
        High = 2,
    }
}
