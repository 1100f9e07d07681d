/*
 * Adds a primary handicap, a free-text biography and a city-level address to CustomerBase; the two
 * object members stay null until a caller sets them.
 */
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Handicap;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer
{
    [DataContract]
    public class CustomerProfileSummary : CustomerBase
    {
        [DataMember]
        public CustomerHandicap PrimaryHandicap { get; set; }

        [DataMember]
        public string Biography { get; set; }

        [DataMember]
        public SanitizedAddress Address { get; set; }
    }
}
