/*
 * Handicap providers for GPA models; USGA, value 1, is the sole member.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA
{
    [DataContract]
    public enum Provider
    {
        [EnumMember]
        USGA = 1
    }
}
