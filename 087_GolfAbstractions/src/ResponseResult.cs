/*
 * Serializable status block of a response: outcome type, error code, log id, originating member,
 * error entries and an optional stack trace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Golf.Abstractions
{
    [DataContract]
    public sealed class ResponseResult
    {

        [DataMember]
        public ResponseType ResponseType
        {
            get;
            set;
        }

        [DataMember]
        public int ErrorCode
        {
            get;
            set;
        }

        [DataMember]
        public string LogId
        {
            get;
            set;
        }

        [DataMember]
        public string Source
        {
            get;
            set;
        }

        [DataMember]
        public List<ErrorMessageEntry> ErrorDetails
        {
            get;
            set;
        }

        /// <summary>
        /// EmitDefaultValue = false drops StackTrace from serialized output while it is null, so
        /// the success and validation responses omit it.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string StackTrace
        {
            get;
            set;
        }

    }
}
