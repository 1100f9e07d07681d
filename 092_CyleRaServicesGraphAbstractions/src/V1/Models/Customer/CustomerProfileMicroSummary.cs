/*
 * A customer record reduced to a city-level address and an email address, added on top of
 * CustomerBase.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    [DataContract]
    public class CustomerProfileMicroSummary : CustomerBase
    {
        [DataMember]
        public SanitizedAddress Address { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }
    }
}
