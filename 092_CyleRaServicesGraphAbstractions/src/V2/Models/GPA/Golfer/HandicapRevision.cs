/*
 * Holds one handicap revision for a golfer. It carries association and club codes with their
 * names, an optional revision date and a hidden flag.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer
{
    [DataContract]
    public class HandicapRevision
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string GolferId { get; set; }

        [DataMember]
        public string Assoc { get; set; }

        [DataMember]
        public string AssociationName { get; set; }

        [DataMember]
        public string Club { get; set; }

        [DataMember]
        public string ClubName { get; set; }

        [DataMember]
        public DateTime? RevDate { get; set; }

        /// <summary>
        /// Values arrive as strings, each paired with a display form, so Value and LowHI need
        /// parsing before any arithmetic.
        /// </summary>
        [DataMember]
        public string Display { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string LowHIDisplay { get; set; }

        [DataMember]
        public string LowHI { get; set; }

        [DataMember]
        public bool Hidden { get; set; }
    }
}
