/*
 * Reservation contract: channel id, paged and sorted reservation lists for an email, single
 * reservations with or without an email, cancellation reasons and cancellation info, updates, and
 * facility reviews.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Reservation;

namespace CyleRa.Checkout.Service
{
    public interface ICyleRaReservationConfirmationService
    {
        string GetChannelId();

        /// <summary>
        /// Paging uses take and skip, both null by default. Sort direction defaults to asc, and an
        /// optional list of facility ids can narrow the results.
        /// </summary>
        Task<ReservationConfirmationCollection> GetReservationsAsync(
            string emailAddress,
            string expandOption,
            int? take = null,
            int? skip = null,
            string sortBy = null,
            string sortDirection = "asc",
            List<int> facilityIds = null);

        Task<ReservationConfirmationDetail> GetReservationAsync(string emailAddress, long reservationid);

        /// <summary>
        /// Unlike GetReservationAsync, this sanitized variant takes no email, only the reservation
        /// id.
        /// </summary>
        Task<CyleRa.Mobile.Models.DataContracts.ReservationDetailSanitized> GetReservationSanitizedAsync(long reservationid);

        Task<IList<CancellationReason>> GetReservationCancellationReasons();

        /// <summary>
        /// The reason id is optional and defaults to null.
        /// </summary>
        Task<ReservationDetailChange> UpdateReservation(
            string emailAddress,
            long reservationId,
            ReservationDetail reservationDetail,
            string reasonId = null);

        Task<CyleRa.Mobile.Models.DataContracts.ReviewCollection> GetReviewCollectionAsync(int facilityId);

        Task<CancellationWorkflow.CancellationDetails> GetCancellationInfoAsync(
            string emailAddress,
            long reservationId,
            int cancellationReasonId,
            CancellationWorkflow.ReservationDetails reservationDetails);
    }
}
