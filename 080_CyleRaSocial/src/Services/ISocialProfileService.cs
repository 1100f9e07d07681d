/*
 * Contract for loading and updating social profiles; GetSocialProfileId may yield null.
 */
using Cylera.Social.Model;
using System;
using System.Threading.Tasks;

namespace CyleRa.Social.Services
{
    public interface ISocialProfileService
    {
        Task<Nullable<long>> GetSocialProfileId();
        Task<SocialProfile> GetSocialProfile(bool forceFetch = false);
        Task<SocialProfile> GetSocialProfileById(long profileId);
        Task<SocialProfile> GetSocialProfileByTypeAndReferenceId(int typeId, long referenceId);
        Task<SocialProfile> UpdateSocialProfile(SocialProfile socialProfile);

        /// <summary>
        /// This is a delegate property, not an event: assigning it replaces every handler, and +=
        /// works by reading the property, combining and writing it back.
        /// </summary>
        EventHandler<SocialProfile> OnSocialProfileUpdatedEvent { get; set; }
    }
}
