/*
 * Names, by Guid, the customer whose friend suggestion is being rejected.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Requests.Customer
{
    [DataContract]
    public class RejectSuggestedFriendRequest
    {
        [DataMember]
        [Required]
        public Guid RejectedCustomerId { get; set; }
    }
}
