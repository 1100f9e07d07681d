/*
 * Notification payload about a shared scorecard. It holds the captain, scorecard id, tee time,
 * course name, recipient id, and the counts of players joined and invited.
 */
using System;
using System.Runtime.Serialization;
using CustomerProfileMicroSummary = CyleRa.Services.Graph.Abstractions.V1.Models.Customer.CustomerProfileMicroSummary;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound.Notifications
{
    [DataContract]
    public class SharedScorecardNotification
    {
        [DataMember]
        public CustomerProfileMicroSummary SharedScorecardCaptain { get; set; }

        /// <summary>
        /// Both counts are bytes, so each runs from 0 to 255. For example, 3 joined of 4 invited.
        /// </summary>
        [DataMember]
        public byte NumberOfPlayersJoined { get; set; }

        [DataMember]
        public byte NumberOfPlayersInvited { get; set; }

        /// <summary>
        /// The recipient is identified by a Guid, while the scorecard uses an int id.
        /// </summary>
        [DataMember]
        public Guid RecipientCustomerId { get; set; }

        [DataMember]
        public int SharedScorecardId { get; set; }

        [DataMember]
        public DateTime TeeTimeUtc { get; set; }

        [DataMember]
        public string GolfCourseName { get; set; }
    }
}
