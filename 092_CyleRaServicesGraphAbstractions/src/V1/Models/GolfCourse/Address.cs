/*
 * Holds a course's postal address as separate string parts plus a free-form version. With
 * [DataContract], only members marked [DataMember] are serialized, so a new property needs that
 * attribute too.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.GolfCourse
{
    [DataContract]
    public class Address
    {
        [DataMember]
        public string StreetName { get; set; }
        [DataMember]
        public string StreetNumber { get; set; }
        [DataMember]
        public string Municipality { get; set; }
        [DataMember]
        public string CountryCode { get; set; }
        [DataMember]
        public string StateProvince { get; set; }
        [DataMember]
        public string FreeFormAddress { get; set; }
        [DataMember]
        public string PostalCode { get; set; }
    }
}
