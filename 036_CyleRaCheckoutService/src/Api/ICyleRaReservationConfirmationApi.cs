/*
 * Declares a Refit client for a customer's reservations: fetching one or a page of them,
 * cancellation reasons, changing a reservation, pricing a cancellation, and reading one facility
 * review. Reservation routes carry the customer email in the path. The sanitized lookup sits under
 * a customer-service route and takes only the reservation id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Mobile.Models.DataContracts;
using Refit;

namespace CyleRa.Checkout.Service.Api
{
    public interface ICyleRaReservationConfirmationApi
    {
        [Get("/api/v{api-version}/checkouts/users/{customeremail}/reservations/{reservationid}")]
        Task<ReservationConfirmationDetail> GetReservation(string customeremail, long reservationid);

        [Get("/api/v{api-version}/customer-service/pdp/reservations/{reservationid}")]
        Task<ReservationDetailSanitized> GetReservationSanitized(long reservationid);

        /// <summary>
        /// All paging, sorting, date, field and facility filters default to null, and sortdirection
        /// defaults to asc; options fills the expand query value.
        /// </summary>
        [Get("/api/v{api-version}/checkouts/users/{customeremail}/reservations?channelid={channelid}&expand={options}&take={take}&skip={skip}&sortby={sortby}&sortdirection={sortdirection}&playdatemin={playdatemin}&playdatemax={playdatemax}&fields={fields}&facilityids={facilityIds}")]
        Task<ReservationConfirmationCollection> GetReservations(string customeremail, string channelid, ExpandRequest options = null, int? take = null, int? skip = null, string sortby = null, string sortdirection = "asc", string playdatemin = null, string playdatemax = null, string fields = null, string facilityIds = null);

        [Get("/api/v{api-version}/checkouts/cancellationreasons")]
        Task<IList<CancellationReason>> GetCancellationReasons();

        /// <summary>
        /// reasonid is an optional string here, while GetCancellationInfo takes a required int
        /// reason id.
        /// </summary>
        [Put("/api/v{api-version}/checkouts/users/{customeremail}/reservations/{reservationid}?reasonid={reasonid}")]
        Task<ReservationDetailChange> UpdateReservationDetail(string customeremail, long reservationid, [Body]ReservationDetail reservationDetail, string reasonid = null);

        /// <summary>
        /// What cancelling the reservation down to the given players would refund.
        /// </summary>
        [Post("/api/v{api-version}/checkouts/users/{customeremail}/reservations/{reservationid}/cancellation-info?reasonid={reasonid}")]
        Task<CancellationWorkflow.CancellationDetails> GetCancellationInfo(string customeremail, long reservationid, int reasonid, [Body] CancellationWorkflow.ReservationDetails reservationDetails);

        [Get("/api/v{api-version}/checkouts/reviews?channelid={channelid}&facilityid={facilityid}&take=1")]
        Task<ReviewCollection> TakeOneReview(string channelid, int facilityid);
    }
}
