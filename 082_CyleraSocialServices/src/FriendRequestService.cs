using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Cylera.Social.Model;
using CyleRa.Social.Services;

namespace Cylera.Social.Services
{
    /// <summary>
    /// Friend requests, friends and friend suggestions of the signed-in golfer. The void calls run
    /// in the background and answer through the events; a call made while nobody is signed in
    /// raises UserNotAuthenticatedError, a failed one Error.
    /// </summary>
    public class FriendRequestService : IFriendRequestService
    {
        protected readonly ISocialFriendshipApiProvider socialFriendshipApiProvider;

        protected readonly ISocialUserProfileApiProvider socialUserProfileApiProvider;

        protected readonly ISocialProfileService socialProfileService;

        protected IDictionary<string, PaginationWrapper<ProfileDetails>> friendListCache = new Dictionary<string, PaginationWrapper<ProfileDetails>>();

        public event EventHandler<FriendRequest> FriendRequestResponse;
        public event EventHandler<PaginationWrapper<ProfileDetails>> FriendSuggestionsResponse;
        public event EventHandler DeleteFriendResponse;
        public event EventHandler DeleteFriendSuggestionsResponse;
        public event EventHandler UserNotAuthenticatedError;
        public event EventHandler<PaginationWrapper<ProfileDetails>> FriendListResponse;
        public event EventHandler<ResponseErrorEventArgs> Error;
        public event EventHandler<int> CountRefreshed;

        public FriendRequestService(
            ISocialFriendshipApiProvider socialFriendshipApiProvider,
            ISocialUserProfileApiProvider socialUserProfileApiProvider,
            ISocialProfileService socialProfileService)
        {
            this.socialFriendshipApiProvider = socialFriendshipApiProvider
                        ?? throw new ArgumentNullException(nameof(socialFriendshipApiProvider));
            this.socialUserProfileApiProvider = socialUserProfileApiProvider
                        ?? throw new ArgumentNullException(nameof(socialUserProfileApiProvider));
            this.socialProfileService = socialProfileService
                        ?? throw new ArgumentNullException(nameof(socialProfileService));
        }

        public virtual void SendFriendRequestByProfileId(long socialProfileId)
            => this.Run(() => this.SendFriendRequestAsync(FriendRequestCreateTypeEnum.ProfileId, socialProfileId.ToString(), null));

        public virtual void SendFriendRequestByEmail(string email, string name)
            => this.Run(() => this.SendFriendRequestAsync(FriendRequestCreateTypeEnum.EmailAddress, email, name));

        public virtual void SendFriendRequestByPhoneNumber(string phoneNumber, string name)
            => this.Run(() => this.SendFriendRequestAsync(FriendRequestCreateTypeEnum.PhoneNumber, phoneNumber, name));

        protected virtual async Task SendFriendRequestAsync(FriendRequestCreateTypeEnum type, string inviteeInfo, string name)
        {
            var request = new FriendRequestCreate
            {
                Type = type,
                InviteeInfo = inviteeInfo,
                InviterProfileId = await this.GetProfileIdAsync(),
                Name = name
            };
            var response = await this.socialFriendshipApiProvider.SendFriendRequestAsync(request);
            response.ThrowException();
            this.FriendRequestResponse?.Invoke(this, response.Result);
        }

        public virtual void AcceptFriendRequest(long friendRequestId)
            => this.Run(() => this.AcceptFriendRequestAsync(friendRequestId));

        public virtual void RejectFriendRequest(long friendRequestId)
            => this.Run(() => this.RejectFriendRequestAsync(friendRequestId));

        /// <summary>
        /// Throws when the server refuses; on success answers through FriendRequestResponse with
        /// the request's new status and refreshes the pending count.
        /// </summary>
        public virtual async Task AcceptFriendRequestAsync(long friendRequestId)
        {
            var response = await this.socialFriendshipApiProvider.ApproveFriendRequestAsync(friendRequestId);
            response.ThrowException();
            this.InvalidateCache();
            this.FriendRequestResponse?.Invoke(this, new FriendRequest { FriendRequestId = friendRequestId, Status = FriendRequestStatus.Accepted });
            await this.GetPendingFriendRequestCountAsync();
        }

        public virtual async Task RejectFriendRequestAsync(long friendRequestId)
        {
            var response = await this.socialFriendshipApiProvider.RejectFriendRequestAsync(friendRequestId);
            response.ThrowException();
            this.FriendRequestResponse?.Invoke(this, new FriendRequest { FriendRequestId = friendRequestId, Status = FriendRequestStatus.Rejected });
            await this.GetPendingFriendRequestCountAsync();
        }

        public virtual void DeleteFriend(long friendProfileId)
        {
            this.Run(async () =>
            {
                var response = await this.socialFriendshipApiProvider.DeleteFriendForProfileAsync(await this.GetProfileIdAsync(), friendProfileId);
                response.ThrowException();
                this.InvalidateCache();
                this.DeleteFriendResponse?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// The request between the signed-in golfer and the given profile, either way; null when
        /// there is none.
        /// </summary>
        public virtual async Task<FriendRequest> GetPendingFriendRequest(long profileId)
        {
            var response = await this.socialFriendshipApiProvider.GetFriendRequestSentToOrFromProfileAsync(profileId);
            if (!response.Success && response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }
            response.ThrowException();
            return response.Result;
        }

        /// <summary>
        /// The requests other golfers sent to the signed-in golfer.
        /// </summary>
        public virtual async Task<PaginationWrapper<FriendRequest>> GetPendingFriendRequestAsync(int pageNumber, int resultsPerPage)
        {
            var response = await this.socialFriendshipApiProvider.GetFriendRequestsSentToProfileAsync(await this.GetProfileIdAsync(), pageNumber, resultsPerPage);
            response.ThrowException();
            return response.Result;
        }

        public virtual async Task<int> GetPendingFriendRequestCountAsync()
        {
            var page = await this.GetPendingFriendRequestAsync(1, 1);
            var count = page?.TotalRecords ?? 0;
            this.CountRefreshed?.Invoke(this, count);
            return count;
        }

        public virtual void LoadFriendSuggestions(int pageNumber, int resultsPerPage)
        {
            this.Run(async () =>
            {
                var response = await this.socialUserProfileApiProvider.GetFriendSuggestionsByProfileIdAsync(await this.GetProfileIdAsync(), pageNumber, resultsPerPage);
                response.ThrowException();
                this.FriendSuggestionsResponse?.Invoke(this, response.Result);
            });
        }

        public virtual void DeleteFriendSuggestion(long rejectedProfileId)
        {
            this.Run(async () =>
            {
                var response = await this.socialUserProfileApiProvider.DeleteFriendSuggestionByProfileIdAsync(await this.GetProfileIdAsync(), rejectedProfileId);
                response.ThrowException();
                this.DeleteFriendSuggestionsResponse?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// The friends of the given profile, or of the signed-in golfer; pages are kept until
        /// InvalidateCache.
        /// </summary>
        public virtual void LoadFriendList(int pageNumber, int resultsPerPage, long? profileId = null)
        {
            this.Run(async () =>
            {
                var id = profileId ?? await this.GetProfileIdAsync();
                var key = $"{id}:{pageNumber}:{resultsPerPage}";
                if (!this.friendListCache.TryGetValue(key, out var friends))
                {
                    var response = await this.socialUserProfileApiProvider.GetFriendListBySocialProfileIdAsync(id, pageNumber, resultsPerPage);
                    response.ThrowException();
                    friends = response.Result;
                    this.friendListCache[key] = friends;
                }
                this.FriendListResponse?.Invoke(this, friends);
            });
        }

        public virtual void InvalidateCache()
        {
            this.friendListCache = new Dictionary<string, PaginationWrapper<ProfileDetails>>();
        }

        protected virtual async Task<long> GetProfileIdAsync()
        {
            var profileId = await this.socialProfileService.GetSocialProfileId();
            return profileId ?? throw new AuthenticationRequiredException("A signed-in golfer is needed for friend requests.");
        }

        protected virtual void Run(Func<Task> work)
        {
            Task.Run(async () =>
            {
                try
                {
                    await work();
                }
                catch (AuthenticationRequiredException)
                {
                    this.UserNotAuthenticatedError?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    this.Error?.Invoke(this, new ResponseErrorEventArgs(ex, GetStatusCode(ex)));
                }
            });
        }

        protected static HttpStatusCode? GetStatusCode(Exception ex)
            => (ex as global::Refit.ApiException)?.StatusCode;
    }
}
