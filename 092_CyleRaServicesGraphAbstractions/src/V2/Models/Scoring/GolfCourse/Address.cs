/*
 * Postal address carried as a data contract. Each of its six string properties is a [DataMember],
 * so all of them serialize, and any of them may be null.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class Address
    {
        [DataMember] 
        public string Line1 { get; set; }

        [DataMember]
        public string Line2 { get; set; }

        [DataMember] 
        public string Municipality { get; set; }

        [DataMember] 
        public string StateProvince { get; set; }

        [DataMember] 
        public string PostalCode { get; set; }

        [DataMember] 
        public string CountryCode { get; set; }
    }
}
