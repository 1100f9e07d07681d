/*
 * Score review states; Undefined is 0 and thus the default, followed by Validated, UnderReview and
 * Deleted.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common
{
    [DataContract]
    public enum ScoreStatus
    {
        [EnumMember]
        Undefined = 0,

        [EnumMember]
        Validated = 1,

        [EnumMember]
        UnderReview = 2,

        [EnumMember]
        Deleted = 3,
    }
}
