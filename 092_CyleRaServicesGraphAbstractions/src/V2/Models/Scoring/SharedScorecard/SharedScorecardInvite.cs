/*
 * Invite to a shared scorecard that extends InviteBase with the scorecard id and copies of its
 * creator, creation time, course and handicap percentage. It also carries the invitee's round
 * state and the game status.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard
{
    [DataContract]
    public class SharedScorecardInvite : InviteBase
    {
        [DataMember]
        public int SharedScorecardId { get; set; }

        /// <summary>
        /// Nullable, so an invite can exist before any round is tied to the invitee.
        /// </summary>
        [DataMember]
        public int? InviteePlayerRoundId { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary CreatedByCustomer { get; set; }

        [DataMember]
        public DateTime CreatedOnUtc { get; set; }

        [DataMember]
        public GolfCourse.GolfCourse GolfCourse { get; set; }

        [DataMember]
        public byte HandicapPercentage { get; set; }

        [DataMember]
        public bool PlayerRoundIsAccepted { get; set; }

        [DataMember]
        public SharedScorecardGameStatus SharedScorecardGameStatus { get; set; }
    }
}
