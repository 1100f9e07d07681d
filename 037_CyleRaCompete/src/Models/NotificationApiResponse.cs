using System.Runtime.Serialization;

namespace CyleRa.Compete.Models
{
    /// <summary>
    /// Notifications API response from message request
    /// </summary>
    [DataContract]
    public class NotificationApiResponse
    {
        /// <summary>
        /// response Id
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// response notification type
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }

        /// <summary>
        /// response notification status
        /// </summary>
        [DataMember(Name = "status")]
        public string Status { get; set; }

        /// <summary>
        /// response notification source
        /// </summary>
        [DataMember(Name = "source")]
        public string Source { get; set; }
    }
}
