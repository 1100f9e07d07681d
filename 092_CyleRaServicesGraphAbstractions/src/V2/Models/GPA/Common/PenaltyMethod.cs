/*
 * How a penalty is applied; Undefined is 0, the value of an unset field.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common
{
    [DataContract]
    public enum PenaltyMethod
    {
        [EnumMember]
        Undefined = 0,

        [EnumMember]
        Auto = 1,

        [EnumMember]
        Manual = 2,
    }
}
