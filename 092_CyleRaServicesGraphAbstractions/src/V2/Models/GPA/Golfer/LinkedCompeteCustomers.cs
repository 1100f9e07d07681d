/*
 * Pairs a string CustomerId with an int CustomerNumber; the id is a string here, not a Guid.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer
{
    [DataContract]
    public class LinkedCompeteCustomers
    {
        [DataMember]
        public string CustomerId { get; set; }

        [DataMember]
        public int CustomerNumber { get; set; }
    }
}
