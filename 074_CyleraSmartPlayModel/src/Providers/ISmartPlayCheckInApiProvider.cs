/*
 * Check-in API calls: one checks in a reservation by id with an email, and the other reads booking
 * status for a vendor. Both wrap their results in HttpQueryResponse.
 */
using System.Threading.Tasks;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Mobile.Services.Common.Models;

namespace Cylera.Smart.Play.Model.Providers
{
    public interface ISmartPlayCheckInApiProvider
    {
        Task<HttpQueryResponse<CheckInResponse>> CheckInReservationAsync(CheckInReservationRequest request, string email, long reservationId);

        Task<HttpQueryResponse<ReservationBookingInfo>> GetReservationCheckInStatusAsync(
          BookingInfoRequest bookingInfoRequest, string vendorId);
    }
}
