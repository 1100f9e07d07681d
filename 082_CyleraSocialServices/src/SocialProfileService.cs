using System;
using System.Net;
using System.Threading.Tasks;
using Cylera.Social.Model;
using CyleRa.Social.Services;

namespace Cylera.Social.Services
{
    /// <summary>
    /// The signed-in customer's social profile, fetched by their customer id and kept until a
    /// forced fetch or another customer signs in; other golfers' profiles are fetched each time.
    /// </summary>
    public class SocialProfileService : ISocialProfileService
    {
        protected readonly ISocialUserProfileApiProvider socialUserProfileApiProvider;

        protected readonly IGnUserProfileProvider gnUserProfileProvider;

        protected SocialProfile socialProfile;

        protected string socialProfileCustomerId;

        public EventHandler<SocialProfile> OnSocialProfileUpdatedEvent { get; set; }

        public SocialProfileService(
            ISocialUserProfileApiProvider socialUserProfileApiProvider,
            IGnUserProfileProvider gnUserProfileProvider)
        {
            this.socialUserProfileApiProvider = socialUserProfileApiProvider
                        ?? throw new ArgumentNullException(nameof(socialUserProfileApiProvider));
            this.gnUserProfileProvider = gnUserProfileProvider
                        ?? throw new ArgumentNullException(nameof(gnUserProfileProvider));
        }

        public virtual async Task<long?> GetSocialProfileId()
        {
            return (await this.GetSocialProfile())?.ProfileId;
        }

        /// <summary>
        /// Null when nobody is signed in.
        /// </summary>
        public virtual async Task<SocialProfile> GetSocialProfile(bool forceFetch = false)
        {
            var customerId = await this.gnUserProfileProvider.GetGnUserIdAsync();
            if (customerId == null)
            {
                this.socialProfile = null;
                this.socialProfileCustomerId = null;
                return null;
            }

            if (!forceFetch && this.socialProfile != null && this.socialProfileCustomerId == customerId)
            {
                return this.socialProfile;
            }

            var response = await this.socialUserProfileApiProvider.GetProfileByCustomerIdAsync(customerId);
            this.socialProfile = ToSocialProfile(ThrowOnError(response, customerId));
            this.socialProfileCustomerId = customerId;
            return this.socialProfile;
        }

        public virtual async Task<SocialProfile> GetSocialProfileById(long profileId)
        {
            var response = await this.socialUserProfileApiProvider.GetProfileAsync(profileId);
            return ToSocialProfile(ThrowOnError(response, profileId.ToString()));
        }

        public virtual async Task<SocialProfile> GetSocialProfileByTypeAndReferenceId(int typeId, long referenceId)
        {
            var response = await this.socialUserProfileApiProvider.GetProfileByTypeAndReferenceIdAsync(typeId, referenceId);
            return ToSocialProfile(ThrowOnError(response, referenceId.ToString()));
        }

        /// <summary>
        /// Saves the editable fields (avatar, biography, nickname, attributes) and hands back the
        /// profile as the server then holds it.
        /// </summary>
        public virtual async Task<SocialProfile> UpdateSocialProfile(SocialProfile socialProfile)
        {
            var update = new ProfileUpdateInfo
            {
                AvatarUrl = socialProfile.AvatarUrl,
                Biography = socialProfile.Biography,
                NickName = socialProfile.NickName,
                ProfileAttributes = socialProfile.ProfileAttributes
            };

            var response = await this.socialUserProfileApiProvider.UpdateProfileAsync(socialProfile.ProfileId, update);
            response.ThrowException();

            var updated = await this.GetSocialProfileById(socialProfile.ProfileId);
            if (this.socialProfile?.ProfileId == updated.ProfileId)
            {
                this.socialProfile = updated;
            }

            this.OnSocialProfileUpdatedEvent?.Invoke(this, updated);
            return updated;
        }

        protected virtual ProfileDetails ThrowOnError(HttpQueryResponse<ProfileDetails> response, string key)
        {
            if (!response.Success)
            {
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new SocialProfileNotFoundExeption($"No social profile for {key}", response.Error);
                }
                throw response.Error;
            }
            if (response.Result == null)
            {
                throw new SocialProfileNotFoundExeption($"No social profile for {key}");
            }
            return response.Result;
        }

        protected virtual SocialProfile ToSocialProfile(ProfileDetails profile)
        {
            if (profile == null || profile is SocialProfile)
            {
                return profile as SocialProfile;
            }

            return new SocialProfile
            {
                ProfileId = profile.ProfileId,
                ProfileType = profile.ProfileType,
                ReferenceId = profile.ReferenceId,
                AvatarUrl = profile.AvatarUrl,
                Email = profile.Email,
                Name = profile.Name,
                NickName = profile.NickName,
                FirstName = profile.FirstName,
                LastName = profile.LastName,
                Location = profile.Location,
                FriendRequestsAccepted = profile.FriendRequestsAccepted,
                Relationship = profile.Relationship,
                IsPrivate = profile.IsPrivate,
                ProfileStatus = profile.ProfileStatus,
                Biography = profile.Biography,
                FriendCount = profile.FriendCount,
                BookingMetrics = profile.BookingMetrics,
                ProductMemberships = profile.ProductMemberships,
                FavoriteCourses = profile.FavoriteCourses,
                ProfileAttributes = profile.ProfileAttributes
            };
        }
    }
}
