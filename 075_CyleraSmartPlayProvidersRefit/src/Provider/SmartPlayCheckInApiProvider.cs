using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Utils;
using Cylera.Smart.Play.Providers.Refit.Refit;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Models;
using System;
using System.Threading.Tasks;
using Refit;

namespace Cylera.Smart.Play.Providers.Refit.Provider
{
    /// <summary>
    /// SmartPlayCheckIn provider implements ISmartPlayCheckInApiProvider
    /// </summary>
    public class SmartPlayCheckInApiProvider : ISmartPlayCheckInApiProvider
    {
        /// <summary>
        /// Reference to api
        /// </summary>
        protected readonly ISmartPlayCheckInProviderRefit api;

        /// <summary>
        /// Creates an instance of SmartPlayCheckInApiProvider
        /// </summary>
        /// <param name="api">Api for smartplay checkIn</param>
        public SmartPlayCheckInApiProvider(ISmartPlayCheckInProviderRefit api)
        {
            // The api is never null-checked. A null here surfaces only at the first call, where
            // the general catch turns it into a failed response.
            this.api = api;
        }

        /// <summary>
        /// Update the reservation checkin request status
        /// </summary>
        /// <param name="request">The reservation request.</param>
        /// <param name="email">The guest email address to place the reservation.</param>
        /// <param name="reservationId">The reservation id.</param>
        /// <returns></returns>
        public async Task<HttpQueryResponse<CheckInResponse>> CheckInReservationAsync(
            CheckInReservationRequest request, string email, long reservationId)
        {
            // Every failure becomes a response, so callers must inspect the wrapper rather than
            // catch. The catches run from most to least specific. Exception must stay last or it
            // would absorb the others.
            try
            {
                // ConfigureAwait(true) resumes on the captured context, so callers on a UI thread
                // get the result back on that thread.
                var result = await api.CheckInReservationAsync(request, email, reservationId).ConfigureAwait(true);

                return new HttpQueryResponse<CheckInResponse>(result);
            }
            catch (ApiException ex)
            {
                // Only ApiException carries an HTTP status code, which is passed on with the
                // server's body as the message content.
                return new HttpQueryResponse<CheckInResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                // An HttpClient timeout surfaces as TaskCanceledException and is reported to
                // callers as a TimeoutException.
                return new HttpQueryResponse<CheckInResponse>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<CheckInResponse>(ex);
            }
        }
        /// <summary>
        /// Gets the check-in status of a reservation
        /// </summary>
        /// <param name="bookingInfoRequest">The booking information request.</param>
        /// <param name="vendorId">The vendor identifier.</param>
        /// <returns>ReservationBookingInfo</returns>
        public async Task<HttpQueryResponse<ReservationBookingInfo>> GetReservationCheckInStatusAsync(BookingInfoRequest bookingInfoRequest, string vendorId)
        {
            // Same wrapping as CheckInReservationAsync. No exception escapes this method.
            try
            {
                var result = await api.GetReservationCheckInStatusAsync(bookingInfoRequest, vendorId).ConfigureAwait(true);

                return new HttpQueryResponse<ReservationBookingInfo>(result);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<ReservationBookingInfo>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                // Any cancellation is reported as a timeout, since no token is passed in to tell
                // the two apart.
                return new HttpQueryResponse<ReservationBookingInfo>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<ReservationBookingInfo>(ex);
            }
        }
    }
}
