/*
 * A recent-interaction entry that holds an off-platform contact.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer.OffPlatformContact;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.SocialInteraction
{
    [DataContract]
    public class RecentSocialInteractionOffPlatformContactProfileEntry : RecentSocialInteractionProfileEntryBase
    {
        /// <summary>
        /// The type is qualified because the bare name OffPlatformContact resolves to the enclosing
        /// Customer.OffPlatformContact namespace rather than to the class.
        /// </summary>
        [DataMember]
        public OffPlatformContact.OffPlatformContact OffPlatformContact { get; set; }
    }
}
