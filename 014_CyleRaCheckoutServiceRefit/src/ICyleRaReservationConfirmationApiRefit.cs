using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Api;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using global::Refit;

namespace CyleRa.Checkout.Service.Refit
{
    /// <summary>
    /// Reservation confirmation API Refit Interface
    /// </summary>
    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleRaReservationConfirmationApiRefit : ICyleRaReservationConfirmationApi
    {
        #region ReservationDetail

        /// <summary>
        /// Gets a single reservation from customer reservation history
        /// </summary>
        /// <param name="customeremail">the customer's email address</param>
        /// <param name="reservationid">the reservation id</param>
        /// <returns>returns a reservation confirmation detail object</returns>
        [Get("/rest/customers/{customeremail}/reservations/{reservationid}")]
        [CustomerTokenHeader]
        Task<ReservationConfirmationDetail> GetReservation(string customeremail, long reservationid);

        /// <summary>
        /// Gets a single reservation from customer reservation history in sanitized model without credit card (if credit card present)
        /// </summary>
        /// <param name="reservationid">the reservation id</param>
        /// <returns>returns a reservation confirmation detail object sanitized</returns>
        [Get("/rest/customers/reservations/{reservationid}")]
        [CustomerTokenHeader]
        Task<ReservationDetailSanitized> GetReservationSanitized(long reservationid);

        /// <summary>
        /// Gets a collection of reservations from customer's reservation history
        /// </summary>
        /// <param name="facilityIds">Semi-colon-separated list of facility ids.</param>
        /// <param name="customeremail">Optional. The customer's email address.</param>
        /// <param name="channelid">the channel id</param>
        /// <param name="options">Defines which objects to expand on the response</param>
        /// <param name="take">the maximum number of records to return</param>
        /// <param name="skip">the number of records to skip</param>
        /// <param name="sortby">the field to sort by</param>
        /// <param name="sortdirection">the sort direction</param>
        /// <param name="playdatemin">the start date of the play date range</param>
        /// <param name="playdatemax">the end date of the play date range</param>
        /// <param name="fields">Comma-separated list of facility pricelist ids</param>
        /// <returns>returns a collection of reservation confirmations</returns>
        [Get("/rest/customers/{customeremail}/reservations?")]
        [CustomerTokenHeader]
        Task<ReservationConfirmationCollection> GetReservations(string customeremail, [AliasAs("channelid")] string channelid,
            [AliasAs("expand")] ExpandRequest options = null, [AliasAs("take")] int? take = null,
            [AliasAs("skip")] int? skip = null, [AliasAs("sort-by")] string sortby = null, [AliasAs("sort-direction")] string sortdirection = "asc",
            [AliasAs("play-date-min")] string playdatemin = null, [AliasAs("play-date-max")] string playdatemax = null, [AliasAs("fields")] string fields = null,
            [AliasAs("facilityids")] string facilityIds = null);

        /// <summary>
        /// Gets the list of cancellation reasons
        /// </summary>
        /// <returns>the list of cancellation reasons</returns>
        [Get("/rest/customers/cancellation/reasons")]
        Task<IList<CancellationReason>> GetCancellationReasons();

        /// <summary>
        /// Update reservation detail
        /// </summary>
        /// <param name="customeremail">customer email</param>
        /// <param name="reservationid">reservation detail</param>
        /// <param name="reservationDetail">updated reservation detail</param>
        /// <param name="reasonid">id of reason for updating reservation</param>
        /// <returns>reservation detail change</returns>
        [Put("/rest/customers/{customeremail}/reservation-details/{reservationid}")]
        [CustomerTokenHeader]
        Task<ReservationDetailChange> UpdateReservationDetail(string customeremail, long reservationid, [Body] ReservationDetail reservationDetail,
                                                              [AliasAs("cancellationreasonid")] string reasonid);

        /// <summary>
        /// What cancelling the reservation down to the given players would refund
        /// </summary>
        [Post("/rest/customers/{customeremail}/reservations/{reservationid}/cancellation-info")]
        [CustomerTokenHeader]
        Task<CancellationWorkflow.CancellationDetails> GetCancellationInfo(string customeremail, long reservationid,
                                                                           [AliasAs("cancellationreasonid")] int reasonid, [Body] CancellationWorkflow.ReservationDetails reservationDetails);

        /// <summary>
        /// Gets a single anonymous reservation review
        /// </summary>
        /// <param name="channelid">the channel id</param>
        /// <param name="facilityid">Finds reviews for a specific facility</param>
        /// <returns>returns a review collection holding at most one review</returns>
        [Get("/rest/channel/{channelid}/facilities/{facilityid}/reviews?take=1")]
        Task<ReviewCollection> TakeOneReview(string channelid, int facilityid);

        #endregion ReservationDetail
    }
}
