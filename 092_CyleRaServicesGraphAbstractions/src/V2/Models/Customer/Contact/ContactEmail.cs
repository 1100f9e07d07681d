/*
 * Wraps a single email address string so that each address in a contact list is its own element.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.Contact
{
    [DataContract]
    public class ContactEmail
    {
        [DataMember]
        public string EmailAddress { get; set; }
    }
}
