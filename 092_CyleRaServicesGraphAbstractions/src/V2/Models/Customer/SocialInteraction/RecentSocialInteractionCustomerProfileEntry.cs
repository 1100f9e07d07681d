/*
 * A recent-interaction entry that holds a customer profile summary. It is registered as a
 * KnownType on the abstract base, so lists of the base can carry it.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.SocialInteraction
{
    [DataContract]
    public class RecentSocialInteractionCustomerProfileEntry : RecentSocialInteractionProfileEntryBase
    {
        [DataMember]
        public CustomerProfileSummary CustomerProfile { get; set; }
    }
}
