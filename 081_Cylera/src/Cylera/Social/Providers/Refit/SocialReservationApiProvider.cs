using Cylera.Social.Model;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace Cylera.Social.Providers.Refit;
/// <summary>
/// The API provider for social reservation services
/// </summary>
public class SocialReservationApiProvider : ISocialReservationApiProvider
{
    /// <summary>
    /// The api provider refit
    /// </summary>
    protected readonly ISocialReservationApiProviderRefit api;

    /// <summary>
    /// Gets or sets the status separator.
    /// </summary>
    /// <value>
    /// The status separator.
    /// </value>
    public char StatusSeparator { get; set; } = '|';

    /// <summary>
    /// Keeps the generated refit client. All HTTP work goes through it, and this class only adapts
    /// results and errors.
    /// </summary>
    public SocialReservationApiProvider(ISocialReservationApiProviderRefit api) 
    {
        this.api = api;
    }

    #region ISocialReservationApiProvider implementation

    /// <summary> Accepts a reservation invite. </summary>
    /// <param name="inviteId">The invite identifier.</param>
    /// <returns>
    /// Nothing if the operation is successful
    /// </returns>
    public async Task<HttpQueryResponse> AcceptReservationInviteAsync(long inviteId)
    {
        // Every method in this class follows one pattern. It awaits the refit call, then wraps the
        // result or failure in an HttpQueryResponse, so callers get a response object instead of
        // an exception.
        try
        {
            await this.api.AcceptReservationInviteAsync(inviteId);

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

    /// <summary>Creates the reservation invites.</summary>
    /// <param name="reservationInviteCreationInfo">The reservation invitation creation information.</param>
    public async Task<HttpQueryResponse<long>> CreateReservationInviteAsync(ReservationInviteCreationInfo reservationInviteCreationInfo)
    {
        try
        {
            // On success the response carries the identifier returned by the call. On failure its
            // long value is not set by this code.
            var reservationInviteId = await this.api.CreateReservationInviteAsync(reservationInviteCreationInfo);

            return new HttpQueryResponse<long>(reservationInviteId);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<long>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<long>(ex);
        }
    }

    /// <summary>Gets the reservation invite details.</summary>
    /// <param name="inviteId">The invite identifier.</param>
    /// <param name="pageNumber">The zero-based page index of the results to be used in pagination.</param>
    /// <param name="resultsPerPage">The desired number of items to be returned.</param>
    /// <param name="reservationInviteStatusList">The reservation invite status list.</param>
    public async Task<HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>> GetReservationInviteDetailsAsync(long inviteId, int pageNumber, int resultsPerPage,
        IList<ReservationInviteStatus> reservationInviteStatusList = null)
    {
        try
        {
            // The status filter is converted before the request, inside the try. Any failure while
            // converting is returned as a failed response instead of being thrown to the caller.
            var reservationInviteStatus = ToStringList(reservationInviteStatusList);

            var inviteDetails = await this.api.GetReservationInviteDetailsAsync(inviteId, pageNumber, resultsPerPage, reservationInviteStatus);

            return new HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>(inviteDetails);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>(ex);
        }
    }

    /// <summary>Gets the invitations received by profile.</summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="pageNumber">The zero-based page index of the results to be used in pagination.</param>
    /// <param name="resultsPerPage">The desired number of items to be returned.</param>
    /// <param name="reservationId">The reservation identifier.</param>
    /// <param name="reservationInviteStatusList">The reservation invite status list.</param>
    /// <param name="startDate">The start date.</param>
    public async Task<HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>> GetReservationInvitesReceivedByProfileAsync(long profileId, int pageNumber, int resultsPerPage,
        long? reservationId = null, IList<ReservationInviteStatus> reservationInviteStatusList = null, DateTime? startDate = null, bool? hideDismissed = null)
    {
        try
        {
            var reservationInviteStatus = ToStringList(reservationInviteStatusList);

            // hideDismissed goes out as the text "True" or "False", or as null when not given. The
            // refit method takes this flag as a string.
            var inviteDetails = await this.api.GetReservationInvitesReceivedByProfileAsync(profileId, pageNumber, resultsPerPage, reservationId, reservationInviteStatus, startDate, hideDismissed?.ToString());

            return new HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>(inviteDetails);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>(ex);
        }
    }

    /// <summary>Gets the invitations sent by profile.</summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="pageNumber">The zero-based page index of the results to be used in pagination.</param>
    /// <param name="resultsPerPage">The desired number of items to be returned.</param>
    /// <param name="reservationId">The reservation identifier.</param>
    /// <param name="reservationInviteStatusList">The reservation invite status list.</param>
    /// <param name="startDate">The start date.</param>
    public async Task<HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>> GetReservationInvitesSentByProfileAsync(long profileId, int pageNumber, int resultsPerPage,
        long? reservationId = null, IList<ReservationInviteStatus> reservationInviteStatusList = null, DateTime? startDate = null)
    {
        try
        {
            var reservationInviteStatus = ToStringList(reservationInviteStatusList);

            var inviteDetails = await this.api.GetReservationInvitesSentByProfileAsync(profileId, pageNumber, resultsPerPage, reservationId, reservationInviteStatus, startDate);

            return new HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>(inviteDetails);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>(ex);
        }
    }

    /// <summary>Rejects the reservation invite.</summary>
    /// <param name="inviteId">The invite identifier.</param>
    /// <returns>
    /// Nothing if the operation is successful
    /// </returns>
    public async Task<HttpQueryResponse> RejectReservationInviteAsync(long inviteId)
    {
        try
        {
            await this.api.RejectReservationInviteAsync(inviteId);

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

    /// <summary>Sets the reservation invite to dismissed or undissmissed.</summary>
    /// <param name="inviteId">Invite identifier</param>
    /// <param name="dismissed">bool True for dissmissed false for undismissed</param>
    public async Task<HttpQueryResponse> SetReservationInviteDismissedAsync(long inviteId, bool dismissed)
    {
        try
        {
            // The flag is wrapped in a ReservationInviteDismissInfo body. Both dismissing and
            // undismissing go through this one call.
            await this.api.SetReservationInviteDismissedAsync(inviteId, new ReservationInviteDismissInfo { DismissedStatus = dismissed });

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

    /// <summary> Revokes (deletes) a reservation invite identified by invite_id, for the profile identified by friendId</summary>
    /// <param name="inviteId">The invite identifier.</param>
    /// <param name="friendId">Profile Id of the invited friend.</param>
    /// <returns>
    /// Nothing if the operation is successful
    /// </returns>
    public async Task<HttpQueryResponse> RevokeReservationInviteByProfileIdAsync(long inviteId, long friendId)
    {
        try
        {
            await this.api.RevokeReservationInviteByProfileIdAsync(inviteId, friendId);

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

    /// <summary> Revokes (deletes) a reservation invite identified by inviteId, for the invite detail identified by inviteDetailId</summary>
    /// <param name="inviteId">The invite identifier.</param>
    /// <param name="inviteDetailId">Unique identifier of the reservation invite detail</param>
    /// <returns>
    /// Nothing if the operation is successful
    /// </returns>
    public async Task<HttpQueryResponse> RevokeReservationInviteByInviteDetailIdAsync(long inviteId, long inviteDetailId)
    {
        try
        {
            await this.api.RevokeReservationInviteByDetailIdAsync(inviteId, inviteDetailId);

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

    /// <summary>
    /// Fetches one reservation's detail and wraps it in the same response pattern as the invite
    /// calls.
    /// </summary>
    public async Task<HttpQueryResponse<ReservationDetailSanitized>> GetReservationDetailAsync(long reservationid)
    {
        try
        {
            var result = await this.api.GetReservationDetailAsync(reservationid);

            return new HttpQueryResponse<ReservationDetailSanitized>(result);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<ReservationDetailSanitized>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<ReservationDetailSanitized>(ex);
        }
    }

    /// <summary>
    /// Fetches the invite tied to a reservation, wrapped the same way as the other calls.
    /// </summary>
    public async Task<HttpQueryResponse<ReservationInviteDetailBase>> GetReservationInviteByReservationAsync(long reservationId)
    {
        try
        {
            var result = await this.api.GetReservationInviteByReservationAsync(reservationId);

            return new HttpQueryResponse<ReservationInviteDetailBase>(result);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<ReservationInviteDetailBase>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<ReservationInviteDetailBase>(ex);
        }
    }

    /// <summary>
    /// Turns the optional status filter into one query string value: each status's GetHashCode
    /// result, joined by StatusSeparator. With the default '|', a two-item list whose hash codes
    /// are 1 and 3 becomes "1|3".
    /// </summary>
    public string ToStringList(IList<ReservationInviteStatus> reservationInviteStatus)
    {
        // A null list is treated like an empty one, so callers may omit the filter.
        var values = reservationInviteStatus?.Select(x => x.GetHashCode()) ?? Enumerable.Empty<int>();
        var value = string.Join(StatusSeparator.ToString(), values);
        // An empty join becomes null rather than "". Refit leaves null query parameters out of the
        // request, so no filter means no status parameter is sent.
        return string.IsNullOrWhiteSpace(value) ? null : value;
    }

    #endregion
}
