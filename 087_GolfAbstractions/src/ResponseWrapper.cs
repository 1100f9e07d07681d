using System.Runtime.Serialization;

namespace Golf.Abstractions
{
    /// <summary>
    /// Response carrying a typed data payload next to its metadata.
    /// </summary>
    public class ResponseWrapper<T> : ResponseBase
    {
        /// <summary>
        /// Gets or sets the data returned by the service call.
        /// </summary>
        [DataMember]
        public T Data
        {
            get;
            set;
        }
    }
}
