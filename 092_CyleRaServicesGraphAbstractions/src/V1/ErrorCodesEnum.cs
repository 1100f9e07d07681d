/*
 * Result codes as a serializable enum. Success is 0, so an unset code reads as Success. The
 * numbers jump from 3 to 99 and then into the 400s, so they are not positions.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1
{
    [DataContract]
    public enum ErrorCodesEnum
    {
        [EnumMember]
        Success = 0,

        [EnumMember]
        UnknownError = 1,

        [EnumMember]
        DuplicateRecord = 2,

        [EnumMember]
        CustomerPrivacySettingRestriction = 3,

        [EnumMember]
        InternalServiceException = 99,

        [EnumMember]
        BadRequest = 400,

        [EnumMember]
        Unauthorized = 403,

        [EnumMember]
        NotFound = 404
    }
}
