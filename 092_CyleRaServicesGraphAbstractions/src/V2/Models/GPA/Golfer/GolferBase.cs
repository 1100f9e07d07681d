/*
 * Base data contract for golfer profiles, which GolferDetail derives from. The handicap index
 * travels twice, as a decimal value and as a display string, and nothing here keeps the two in
 * step. Name, location, club and association are plain strings, and linked customer records come
 * as a list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer
{
    [DataContract]
    public class GolferBase
    {
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public decimal HandicapIndexValue { get; set; }

        [DataMember]
        public string HandicapIndexDisplay { get; set; }

        [DataMember]
        public string State { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string ClubName { get; set; }

        [DataMember]
        public string AssociationName { get; set; }

        [DataMember]
        public string GolferId { get; set; }

        [DataMember]
        public List<LinkedCompeteCustomers> LinkedCompeteCustomers { get; set; }
    }
}
