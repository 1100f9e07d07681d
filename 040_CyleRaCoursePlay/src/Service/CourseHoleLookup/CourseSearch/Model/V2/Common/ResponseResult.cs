/*
 * Describes how an API call ended: its ResponseType category, an error code, a log identifier and
 * source, a stack trace, and any error messages.
 */
namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Common
{
    using System.Runtime.Serialization;

    public class ResponseResult
    {
        [DataMember(Name = "responseType")]
        public ResponseType ResponseType { get; set; }

        [DataMember(Name = "errorCode")]
        public int ErrorCode { get; set; }

        [DataMember(Name = "logId")]
        public string LogId { get; set; }

        [DataMember(Name = "source")]
        public string Source { get; set; }

        [DataMember(Name = "errorDetails")]
        public ErrorMessageEntry[] ErrorDetails { get; set; }

        [DataMember(Name = "stackTrace")]
        public string StackTrace { get; set; }
    }

    /// <summary>
    /// One error message; its flag tells whether the text may be shown to a user.
    /// </summary>
    public class ErrorMessageEntry
    {
        [DataMember(Name = "messageType")]
        public string messageType { get; set; }

        [DataMember(Name = "errorMessage")]
        public string errorMessage { get; set; }

        [DataMember(Name = "isUserFriendly")]
        public bool isUserFriendly { get; set; }
    }
}
