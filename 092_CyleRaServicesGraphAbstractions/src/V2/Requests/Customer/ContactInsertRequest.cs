/*
 * Request body that wraps a list of ContactInsert items so several contacts travel in one
 * serialized payload.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer.Contact;

namespace CyleRa.Services.Graph.Abstractions.V2.Requests.Customer
{
    /// <summary>
    /// ContactInsertRequest
    /// </summary>
    [DataContract]
    public class ContactInsertRequest
    {
        [DataMember]
        public List<ContactInsert> Contacts { get; set; }
    }
}
