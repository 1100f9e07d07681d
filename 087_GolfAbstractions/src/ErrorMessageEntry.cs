/*
 * Holds one error message, a flag telling whether it may be shown to end users, and an optional
 * message type; responses carry lists of these.
 */
using System.Runtime.Serialization;

namespace Golf.Abstractions
{
    public class ErrorMessageEntry
    {
        /// <summary>
        /// Leaves every member unset, for use with object initializers and deserialization.
        /// </summary>
        public ErrorMessageEntry()
        {
        }

        public ErrorMessageEntry(string errorMessage, bool isUserFriendly)
        {
            ErrorMessage   = errorMessage;
            IsUserFriendly = isUserFriendly;
        }

        public ErrorMessageEntry(string errorMessage, bool isUserFriendly, string messageType)
            : this(errorMessage, isUserFriendly)
        {
            MessageType = messageType;
        }

        [DataMember]
        public string MessageType { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public bool IsUserFriendly { get; set; }
    }
}
