/*
 * Location reduced to city, state or province, and country strings, with no street, number or
 * postal fields.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    [DataContract]
    public class SanitizedAddress
    {
        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string StateProvince { get; set; }

        [DataMember]
        public string Country { get; set; }
    }
}
