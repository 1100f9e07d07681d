/*
 * Marks a list of notification ids as read, as seen, or both, with the two flags set
 * independently. Validation caps the list at 256 ids.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Customer
{
    [DataContract]
    public class ModifyNotificationsRequest
    {
        [DataMember]
        [MaxLength(256)]
        public List<string> NotificationIds { get; set; }

        [DataMember]
        public bool MarkAsRead { get; set; }

        [DataMember]
        public bool MarkAsSeen { get; set; }
    }
}
