/*
 * An empty abstract root whose KnownType attributes let the serializer round-trip either concrete
 * entry through a member or list typed as the base.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.SocialInteraction
{
    [DataContract]
    [KnownType(typeof(RecentSocialInteractionOffPlatformContactProfileEntry))]
    [KnownType(typeof(RecentSocialInteractionCustomerProfileEntry))]
    public abstract class RecentSocialInteractionProfileEntryBase
    {
    }
}
