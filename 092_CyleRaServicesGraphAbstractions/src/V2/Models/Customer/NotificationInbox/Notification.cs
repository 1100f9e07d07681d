/*
 * Carries one inbox notification for a customer. It holds the text at short and long lengths, an
 * icon, and a deep link split into host and path. It also holds expiry and creation times, read
 * and seen flags, a type code and free-form key-value data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.NotificationInbox
{
    [DataContract]
    public class Notification
    {
        [DataMember]
        public string NotificationId { get; set; }

        [DataMember]
        public string ApplicationId { get; set; }

        [DataMember]
        public Guid CustomerId { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string ShortBody { get; set; }

        [DataMember]
        public string LongBody { get; set; }

        [DataMember]
        public string Icon { get; set; }

        [DataMember]
        public string DeepLinkHost { get; set; }

        [DataMember]
        public string DeepLinkPath { get; set; }

        /// <summary>
        /// Date/time in UTC after which the notification expires
        /// </summary>
        [DataMember]
        public DateTime ExpiresOnUtc { get; set; }

        /// <summary>
        /// Date/time in UTC when the notification was created
        /// </summary>
        [DataMember]
        public DateTime CreatedOnUtc { get; set; }

        /// <summary>
        /// IsRead and IsSeen are independent flags, so either can be set without the other.
        /// </summary>
        [DataMember]
        public bool IsRead { get; set; }

        [DataMember]
        public bool IsSeen { get; set; }

        /// <summary>
        /// Example values are: NBA, NIPA, SYS
        /// </summary>
        [DataMember]
        public string NotificationType { get; set; }


        /// <summary>
        /// The MaxLength of 32 is read only by DataAnnotations validation; serialization does not
        /// check it.
        /// </summary>
        [DataMember]
        [MaxLength(32)]
        public Dictionary<string, string> Data { get; set; }
    }
}
