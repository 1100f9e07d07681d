/*
 * Golfer states numbered 1 and 2, so 0 names neither.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common
{
    [DataContract]
    public enum GolferStatus
    {
        [EnumMember]
        Active = 1,

        [EnumMember]
        Inactive = 2,
    }
}
