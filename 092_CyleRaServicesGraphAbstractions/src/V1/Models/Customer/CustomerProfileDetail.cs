/*
 * Extends the profile summary contract with a free-form string-to-string attribute map. It also
 * adds two members marked Obsolete, so any code that references them draws a compiler warning.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    [DataContract]
    public class CustomerProfileDetail : CustomerProfileSummary
    {
        [DataMember]
        public Dictionary<string, string> ProfileAttributes { get; set; }

        [DataMember]
        [Obsolete]
        public string ReferralToken { get; set; }

        [DataMember]
        [Obsolete]
        public int? ProfileId { get; set; }
    }
}
