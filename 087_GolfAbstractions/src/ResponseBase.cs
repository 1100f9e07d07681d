/*
 * Base of every response, exposing result metadata that never reads as null.
 */
using System.Runtime.Serialization;

namespace Golf.Abstractions
{
    [DataContract]
    public abstract class ResponseBase
    {
        private ResponseResult _result;
        /// <summary>
        /// Gets the result metadata providing true status of the response.
        /// </summary>
        [DataMember]
        public ResponseResult ResultMetadata
        {
            // An unset result becomes an UnhandledException with code -1 and an "Uninitialized
            // response." entry, so forgotten metadata reads as a failure instead of Success.
            get => _result ?? (_result = new ResponseResult { ResponseType = ResponseType.UnhandledException, ErrorCode = -1, ErrorDetails = new System.Collections.Generic.List<ErrorMessageEntry>() { new ErrorMessageEntry() { ErrorMessage = "Uninitialized response." } } });
            set => _result = value;
        }
    }
}
