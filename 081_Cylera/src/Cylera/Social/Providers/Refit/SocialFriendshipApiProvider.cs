using Cylera.Social.Model;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Cylera.Social.Providers.Refit;
/// <summary>
/// The API provider for social friendship services
/// </summary>
public class SocialFriendshipApiProvider : ISocialFriendshipApiProvider
{
    /// <summary>
    /// The api provider refit
    /// </summary>
    protected readonly ISocialFriendshipApiProviderRefit api;

    /// <summary>
    /// The refit client is stored as given and used for every request.
    /// </summary>
    public SocialFriendshipApiProvider(ISocialFriendshipApiProviderRefit api) 
    {
        this.api = api;
    }
    #region ISocialFriendshipApiProvider implementation

    /// <summary> Approves a friend request. </summary>
    /// <param name="friendRequestId">The friend request identifier.</param>
    /// <returns>
    /// Nothing if the operation is successful
    /// </returns>
    public async Task<HttpQueryResponse> ApproveFriendRequestAsync(long friendRequestId)
    {
        // Each method in this provider turns the refit call into an HttpQueryResponse instead of
        // letting exceptions reach the caller. Success, API error with status, and other error are
        // the three possible shapes.
        try
        {
            await this.api.ApproveFriendRequestAsync(friendRequestId);

            // Calls with no result return an empty response to show success.
            return new HttpQueryResponse();
        }
        catch (ApiException ex)
        {
            // Only HTTP error responses carry a status code, so callers can tell server rejections
            // apart from other failures.
            return new HttpQueryResponse(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            // Transport or other failures are wrapped without a status code.
            return new HttpQueryResponse(ex);
        }
    }

    /// <summary> Deletes the friend for the profile. </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="friendIdToDelete">The friend identifier to delete.</param>
    /// <returns>
    /// Nothing if the operation is successful
    /// </returns>
    public async Task<HttpQueryResponse> DeleteFriendForProfileAsync(long profileId, long friendIdToDelete)
    {
        try
        {
            await this.api.DeleteFriendForProfileAsync(profileId, friendIdToDelete);

            return new HttpQueryResponse();
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse(ex);
        }
    }

    /// <summary> Gets the friend request by token. </summary>
    /// <param name="token">The token to find the friend request by.</param>
    public async Task<HttpQueryResponse<FriendRequest>> GetFriendRequestByTokenAsync(string token)
    {
        try
        {
            var friendRequest = await this.api.GetFriendRequestByTokenAsync(token);

            // Whatever the API returned, including null, is passed through unchanged as the
            // response value.
            return new HttpQueryResponse<FriendRequest>(friendRequest);
        }
        catch (ApiException ex)
        {  
            return new HttpQueryResponse<FriendRequest>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<FriendRequest>(ex);
        }
    }

    /// <summary> Gets the friend request sent to or from profile.</summary>
    /// <param name="profileId">The profile identifier.</param>
    public async Task<HttpQueryResponse<FriendRequest>> GetFriendRequestSentToOrFromProfileAsync(long profileId)
    {
        try
        {
            var friendRequest = await this.api.GetFriendRequestSentToOrFromProfileAsync(profileId);

            return new HttpQueryResponse<FriendRequest>(friendRequest);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<FriendRequest>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<FriendRequest>(ex);
        }
    }

   

    /// <summary> Gets the friends list for the profile. </summary>
    /// <returns>Returns the friends<see cref="HttpQueryResponse{Profile}"/></returns>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="pageNumber">The zero-based page index of the results to be used in pagination.</param>
    /// <param name="resultsPerPage">The desired number of items to be returned.</param> 
    public async Task<HttpQueryResponse<IList<ProfileDetails>>> GetFriendsForProfileAsync(long profileId, int pageNumber, int resultsPerPage)
    {
        try
        {
            // pageNumber is zero-based, per the parameter docs. The paging values are passed to
            // the API without any range check here.
            var profiles = await this.api.GetFriendsForProfileAsync(profileId, pageNumber, resultsPerPage);

            return new HttpQueryResponse<IList<ProfileDetails>>(profiles);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<IList<ProfileDetails>>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<IList<ProfileDetails>>(ex);
        }
    }
    /// <summary> Rejects a friend request. </summary>
    /// <param name="friendRequestId">The friend request id.</param>
    /// <returns>
    /// Nothing if the operation is successful
    /// </returns>
    public async Task<HttpQueryResponse> RejectFriendRequestAsync(long friendRequestId)
    {
        try
        {
            await this.api.RejectFriendRequestAsync(friendRequestId);

            return new HttpQueryResponse();
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse(ex);
        }
    }

    /// <summary> Sends a friend request. </summary>
    /// <param name="request">The request.</param>
    public async Task<HttpQueryResponse<FriendRequest>> SendFriendRequestAsync(FriendRequestCreate request)
    {
        try
        {
            var friendRequest = await this.api.SendFriendRequestAsync(request);

            return new HttpQueryResponse<FriendRequest>(friendRequest);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<FriendRequest>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<FriendRequest>(ex);
        }
    }

    /// <summary> Gets paginated received friend requests for profile. </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="pageNumber">The zero-based page index of the results to be used in pagination.</param>
    /// <param name="resultsPerPage">The desired number of items to be returned.</param>
    /// <returns>
    /// Returns a <see cref="PaginationWrapper{FriendRequest}" /> <see cref="HttpQueryResponse{Profile}" />.
    /// </returns>
    public async Task<HttpQueryResponse<PaginationWrapper<FriendRequest>>> GetFriendRequestsSentToProfileAsync(long profileId, int pageNumber, int resultsPerPage)
    {
        try
        {
            // Received requests come back in a PaginationWrapper, unlike the friends list, which
            // is a plain IList.
            var friendRequests = await this.api.GetFriendRequestsSentToProfileAsync(profileId, pageNumber, resultsPerPage);

            return new HttpQueryResponse<PaginationWrapper<FriendRequest>>(friendRequests);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<PaginationWrapper<FriendRequest>>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<PaginationWrapper<FriendRequest>>(ex);
        }
    }

    /// <summary> Gets paginated sent friend requests for profile. </summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="pageNumber">The zero-based page index of the results to be used in pagination.</param>
    /// <param name="resultsPerPage">The desired number of items to be returned.</param>
    public async Task<HttpQueryResponse<PaginationWrapper<FriendRequest>>> GetFriendRequestsSentByProfileAsync(long profileId, int pageNumber, int resultsPerPage)
    {
        try
        {
            var friendRequests = await this.api.GetFriendRequestsSentByProfileAsync(profileId, pageNumber, resultsPerPage);

            return new HttpQueryResponse<PaginationWrapper<FriendRequest>>(friendRequests);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<PaginationWrapper<FriendRequest>>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<PaginationWrapper<FriendRequest>>(ex);
        }
    }

    #endregion
}
