/*
 * Contract for the remote reservation-invite API: paged queries of invites received, sent or
 * attached to one invite, plus calls that create, accept, reject, dismiss or revoke an invite.
 * Commands return the non-generic HttpQueryResponse with only the error and status, and
 * CreateReservationInviteAsync's response carries a long result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Social.Model
{
    public interface ISocialReservationApiProvider
    {
        char StatusSeparator { get; set; }
        /// <summary>
        /// The optional filters default to null. hideDismissed is a nullable bool, so null differs
        /// from false, and the sent-invites query below has no such filter.
        /// </summary>
        Task<HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>> GetReservationInvitesReceivedByProfileAsync(long profileId, int pageNumber, int resultsPerPage, Nullable<long> reservationId = null, IList<ReservationInviteStatus> reservationInviteStatusList = null, Nullable<DateTime> startDate = null, Nullable<bool> hideDismissed = null);
        Task<HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>> GetReservationInvitesSentByProfileAsync(long profileId, int pageNumber, int resultsPerPage, Nullable<long> reservationId = null, IList<ReservationInviteStatus> reservationInviteStatusList = null, Nullable<DateTime> startDate = null);
        Task<HttpQueryResponse<long>> CreateReservationInviteAsync(ReservationInviteCreationInfo reservationInviteCreationInfo);
        Task<HttpQueryResponse> AcceptReservationInviteAsync(long inviteId);
        Task<HttpQueryResponse> RejectReservationInviteAsync(long inviteId);
        Task<HttpQueryResponse> SetReservationInviteDismissedAsync(long inviteId, bool dismissed);
        /// <summary>
        /// An invite can be revoked by the friend's profile id or by a specific invite detail id,
        /// each scoped by inviteId.
        /// </summary>
        Task<HttpQueryResponse> RevokeReservationInviteByProfileIdAsync(long inviteId, long friendId);
        Task<HttpQueryResponse> RevokeReservationInviteByInviteDetailIdAsync(long inviteId, long inviteDetailId);
        Task<HttpQueryResponse<PaginationWrapper<ReservationInviteDetail>>> GetReservationInviteDetailsAsync(long inviteId, int pageNumber, int resultsPerPage, IList<ReservationInviteStatus> reservationInviteStatusList = null);
        Task<HttpQueryResponse<ReservationDetailSanitized>> GetReservationDetailAsync(long reservationid);
        Task<HttpQueryResponse<ReservationInviteDetailBase>> GetReservationInviteByReservationAsync(long reservationId);
    }
}
