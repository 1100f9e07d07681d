/*
 * Gender for GPA models; Undefined is 0 and the default, with no alias names.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common
{
    [DataContract]
    public enum Gender
    {
        [EnumMember]
        Undefined = 0,

        [EnumMember]
        Male = 1,

        [EnumMember]
        Female = 2,
    }
}
