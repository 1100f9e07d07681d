/*
 * A shared-scorecard notification that also names the customer who accepted. Every member of the
 * base notification serializes with it.
 */
using System.Runtime.Serialization;
using CustomerProfileMicroSummary = CyleRa.Services.Graph.Abstractions.V1.Models.Customer.CustomerProfileMicroSummary;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound.Notifications
{
    [DataContract]
    public class PlayerAcceptedSharedScorecardNotification : SharedScorecardNotification
    {
        [DataMember]
        public CustomerProfileMicroSummary AcceptedByCustomerProfile { get; set; }
    }
}
