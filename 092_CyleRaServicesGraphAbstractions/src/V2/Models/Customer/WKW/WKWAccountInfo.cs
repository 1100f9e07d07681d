/*
 * Links a WKWId and its email address to an optional customer; CustomerId is null when none is
 * attached.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.WKW
{
    [DataContract]
    public class WKWAccountInfo
    {
        [DataMember]
        public Guid? CustomerId { get; set; }

        [DataMember]
        public Guid WKWId { get; set; }

        [DataMember]
        public string WKWEmailAddress { get; set; }
    }
}
