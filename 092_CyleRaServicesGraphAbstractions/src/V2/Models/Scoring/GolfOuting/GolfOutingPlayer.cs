/*
 * Records one player's membership in a golf outing. It holds a customer profile, a nullable
 * off-platform contact id, contact fields, handicap, role, flags, status and audit data. The
 * KnownType attribute lets a GolfOutingRoundPlayer be carried in a member typed GolfOutingPlayer.
 */
using System;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CustomerProfileMicroSummary = CyleRa.Services.Graph.Abstractions.V1.Models.Customer.CustomerProfileMicroSummary;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    [DataContract]
    [KnownType(typeof(GolfOutingRoundPlayer))]
    public class GolfOutingPlayer
    {
        [DataMember]
        public int GolfOutingPlayerId { get; set; }
        
        [DataMember]
        public int GolfOutingId { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary PlayerCustomerProfile { get; set; }
        
        /// <summary>
        /// This id is nullable, so it is null when no off-platform contact is linked.
        /// </summary>
        [DataMember]
        public int? OffPlatformContactId { get; set; }

        [DataMember] 
        public string GivenName { get; set; }
        
        [DataMember]
        public string FamilyName { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember] 
        public string EmailAddress { get; set; }

        /// <summary>
        /// A decimal allows fractional handicaps such as 12.4, and null means no handicap is
        /// recorded.
        /// </summary>
        [DataMember]
        public decimal? PlayerHandicap { get; set; }

        [DataMember]
        public GolfOutingPlayerRole Role { get; set; }

        /// <summary>
        /// Withdrawn and Removed are separate booleans that sit beside Status. A player's standing
        /// is therefore spread over three members.
        /// </summary>
        [DataMember]
        public bool Withdrawn { get; set; }

        [DataMember]
        public bool Removed { get; set; }

        [DataMember]
        public GolfOutingPlayerStatus Status { get; set; }
        [DataMember]
        public CustomerProfileMicroSummary AddedBy { get; set; }
        /// <summary>
        /// These are plain DateTime values. Only the Utc suffix marks them as UTC, because the type
        /// does not enforce a kind.
        /// </summary>
        [DataMember]
        public DateTime CreatedOnUtc { get; set; }
        [DataMember]
        public DateTime ModifiedOnUtc { get; set; }
        /// <summary>
        /// This Gender type comes from the V1 Customer namespace imported above.
        /// </summary>
        [DataMember]
        public Gender Gender { get; set; }
    }
}
