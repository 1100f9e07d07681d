/*
 * Declares the Refit client for reservation check-in and booking status. Refit builds the
 * implementation, fills {customerEmail}, {reservationId} and {vendorId} from the parameters of the
 * same name, and serializes each [Body] argument as the request body.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Data;
using CyleRa.Mobile.Services.MessageHandler.Refit;

namespace Cylera.Smart.Play.Providers.Refit.Refit
{
    /// <summary>
    /// Every request made through this interface sends Accept: application/json.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface ISmartPlayCheckInProviderRefit
    {

        [Post("/rest/customers/{customerEmail}/reservations/{reservationId}/check-in")]
        [CustomerTokenHeader]
        Task<CheckInResponse> CheckInReservationAsync([Body] CheckInReservationRequest request, string customerEmail, long reservationId);

        [Post("/internal/vendors/{vendorId}/booking-info")]
        [CustomerTokenHeader]
        Task<ReservationBookingInfo> GetReservationCheckInStatusAsync([Body] BookingInfoRequest request, string vendorId);
    }
}
