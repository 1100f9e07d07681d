/*
 * Contract for reservation invites at the service level: paged invite queries without an explicit
 * profile id, invite creation and revocation, accept, reject and dismiss commands, and counts. Its
 * Error event carries an array of error args rather than a single one.
 */
using Cylera.Social.Model;
using Cylera.Social.Model.Services.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Social.Services
{
    public interface IInvitePlayService
    {
        event EventHandler<InviteResponseEventArgs> InviteResponseSuccess;
        event EventHandler<ResponseErrorEventArgs[]> Error;
        event EventHandler<Int32> CountRefreshed;

        /// <summary>
        /// hideDismissed is a plain bool that defaults to true here, whereas the API provider's is
        /// nullable with a null default; notifyCounting also defaults to true.
        /// </summary>
        Task<PaginationWrapper<ReservationInviteDetail>> GetReservationInvitesReceivedByProfileAsync(int pageNumber, int resultsPerPage, Nullable<long> reservationId = null, IList<ReservationInviteStatus> reservationInviteStatusList = null, Nullable<DateTime> startDate = null, bool notifyCounting = true, bool hideDismissed = true);
        Task<PaginationWrapper<ReservationInviteDetail>> GetReservationInvitesSentByProfileAsync(int pageNumber, int resultsPerPage, Nullable<long> reservationId = null, IList<ReservationInviteStatus> reservationInviteStatusList = null, Nullable<DateTime> startDate = null);
        Task<ReservationInviteDetailBase> GetReservationInviteByReservationAsync(long reservationId);
        Task<PaginationWrapper<ReservationInviteDetail>> GetInvitesByReservationAsync(long reservationId, bool allTypes);
        /// <summary>
        /// friendsIds and emails are both optional, so a call may name neither, and the result is
        /// only a bool.
        /// </summary>
        Task<bool> CreateReservationInviteAsync(long reservationId, List<long> friendsIds = null, IList<string> emails = null, bool isSplitPayment = false);
        Task<bool> RevokeReservationInviteByProfileIdAsync(IList<ReservationInviteDetail> invites);
        Task<int> GetInvitesCountAsync();
        /// <summary>
        /// resultCount defaults to 200 and reservationId defaults to null.
        /// </summary>
        Task<IList<ReservationInviteDetail>> GetAllAcceptedInvites(Nullable<long> reservationId = null, int resultCount = 200);
        Task<ReservationData> GetReservationData(long reservationId);
        Task<PaginationWrapper<ReservationInviteDetail>> GetReservationInviteDetailsAsync(long inviteId, int pageNumber, int resultsPerPage, IList<ReservationInviteStatus> reservationInviteStatusList = null);
        /// <summary>
        /// The void commands return nothing; InviteResponseSuccess and Error are the interface's
        /// channels for their outcome.
        /// </summary>
        void AcceptReservationInvite(long invitationId, bool isSplitPayment = false);
        void RejectReservationInvite(long invitationId, bool isSplitPayment = false);
        void SetReservationInviteDismissed(long invitationId, bool dismissed);
        void InvalidateCache();
    }
}
