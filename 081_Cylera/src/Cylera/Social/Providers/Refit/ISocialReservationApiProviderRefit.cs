/*
 * Declares the Refit contract for reservation invites: paged lists of received and sent invites,
 * creating an invite, per-invite actions, revoking and reading invite details. It also fetches
 * reservation details from a /rest/customers path instead of /social. Optional filters are sent as
 * aliased query parameters, and every method except the lookup by reservation id carries
 * CustomerTokenHeader.
 */
using System;
using System.Threading.Tasks;
using Cylera.Social.Model;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;


namespace Cylera.Social.Providers.Refit
{
    [Headers("Accept: application/json")]
    public interface ISocialReservationApiProviderRefit
    {
        /// <summary>
        /// The trailing "?" lets Refit append the aliased arguments as query parameters; filters
        /// left at their null defaults are omitted, so a call with only profileId, page and
        /// results-per-page filters on nothing else. The hideDismissed value is a string, not a
        /// bool.
        /// </summary>
        [Get("/social/profile/{profileId}/reservation-invites/received?")]
        [CustomerTokenHeader]
        Task<PaginationWrapper<ReservationInviteDetail>> GetReservationInvitesReceivedByProfileAsync(long profileId, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage,
                                                                                            [AliasAs("reservation-id")] long? reservationId = null, [AliasAs("invite-status")] string reservationInviteStatus = null, [AliasAs("start-date")] DateTime? startDate = null, [AliasAs("hideDismissed")] string hideDismissed = null);

        /// <summary>
        /// Same filters as the received list except hideDismissed, which this method does not take.
        /// </summary>
        [Get("/social/profile/{profileId}/reservation-invites/sent?")]
        [CustomerTokenHeader]
        Task<PaginationWrapper<ReservationInviteDetail>> GetReservationInvitesSentByProfileAsync(long profileId, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage,
                                                                                    [AliasAs("reservation-id")] long? reservationId = null, [AliasAs("invite-status")] string reservationInviteStatus = null, [AliasAs("start-date")] DateTime? startDate = null);

        /// <summary>
        /// The response body is read as a single long.
        /// </summary>
        [Post("/social/reservation-invites")]
        [CustomerTokenHeader]
        Task<long> CreateReservationInviteAsync(ReservationInviteCreationInfo reservationInviteCreationInfo);

        [Post("/social/reservation-invites/{inviteId}/accept")]
        [CustomerTokenHeader]
        Task AcceptReservationInviteAsync(long inviteId);

        [Post("/social/reservation-invites/{inviteId}/reject")]
        [CustomerTokenHeader]
        Task RejectReservationInviteAsync(long inviteId);

        /// <summary>
        /// Dismissing is the only invite action that sends a body alongside the invite id.
        /// </summary>
        [Post("/social/reservation-invites/{inviteId}/dismiss")]
        [CustomerTokenHeader]
        Task SetReservationInviteDismissedAsync(long inviteId, [Body] ReservationInviteDismissInfo reservationInviteDismissInfo);

        /// <summary>
        /// The two revoke routes differ only in how the invitee is named: by profile id here, by
        /// invite detail id in the next method.
        /// </summary>
        [Delete("/social/reservation-invites/{inviteId}/revoke-by-profile/{friendId}")]
        [CustomerTokenHeader]
        Task RevokeReservationInviteByProfileIdAsync(long inviteId, long friendId);

        [Delete("/social/reservation-invites/{inviteId}/revoke-by-invite-detail/{inviteDetailId}")]
        [CustomerTokenHeader]
        Task RevokeReservationInviteByDetailIdAsync(long inviteId, long inviteDetailId);

        [Get("/social/reservation-invites/{inviteId}/details?")]
        [CustomerTokenHeader]
        Task<PaginationWrapper<ReservationInviteDetail>> GetReservationInviteDetailsAsync(long inviteId, [AliasAs("page")] int pageNumber, [AliasAs("results-per-page")] int resultsPerPage, [AliasAs("invite-status")] string reservationInviteStatus = null);

        /// <summary>
        /// Uses the /rest/customers base path with a fixed expand value, and the reservationid
        /// parameter must keep the same lowercase spelling as its placeholder to bind.
        /// </summary>
        [Get("/rest/customers/reservations/{reservationid}?expand=RatingSummary|CourseStatistics")]
        [CustomerTokenHeader]
        Task<ReservationDetailSanitized> GetReservationDetailAsync(long reservationid);
        
        /// <summary>
        /// The only method in this interface without CustomerTokenHeader.
        /// </summary>
        [Get("/social/reservation-invites/reservation-id/{reservationId}")]        
        Task<ReservationInviteDetailBase> GetReservationInviteByReservationAsync(long reservationId);
    }
}
