/*
 * Submits a batch of new off-platform contacts; the list is Required, so a null list fails
 * validation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Customer.OffPlatformContact
{
    [DataContract]
    public class CreateOffPlatformContactsRequest
    {
        [DataMember]
        [Required]
        public List<NewOffPlatformContact> NewOffPlatformContacts { get; set; }
    }
}
