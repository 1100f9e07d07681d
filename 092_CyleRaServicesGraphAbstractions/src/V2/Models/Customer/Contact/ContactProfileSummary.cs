/*
 * Pairs a customer summary with plain string lists of email addresses and phone numbers. Contact,
 * by contrast, wraps each of these in ContactEmail or ContactPhone objects.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.Contact
{
    [DataContract]
    public class ContactProfileSummary
    {
        [DataMember]
        public CustomerProfileSummary Customer { get; set; }

        [DataMember]
        public List<string> EmailAddresses { get; set; }

        [DataMember]
        public List<string> PhoneNumbers { get; set; }

    }
}
