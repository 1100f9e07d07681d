/*
 * Carries a list of email addresses to look customers up by; validation caps the list at seven
 * entries.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Requests.Customer
{
    [DataContract]
    public class GetCustomersByEmailRequest
    {
        [DataMember]
        [MaxLength(7)]
        public List<string> EmailAddresses { get; set; }
    }
}
