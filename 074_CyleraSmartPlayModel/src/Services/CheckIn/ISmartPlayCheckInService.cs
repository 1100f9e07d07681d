using System;
using System.Threading.Tasks;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.Vendor;

namespace Cylera.Smart.Play.Model.Services.CheckIn
{
    /// <summary>
    ///     Defines a contract of the service to retrieve reservation information for a golfer
    /// </summary>
    public interface ISmartPlayCheckInService
    {
        /// <summary>
        ///     Instance to the General provider
        /// </summary>
        IGnGeneralProvider GeneralProvider { get; }

        /// <summary>
        ///     Instance to the CheckIn ApiProvider
        /// </summary>
        ISmartPlayCheckInApiProvider CheckInApiProvider { get; }

        /// <summary>
        ///     Instance to the Vendor Service
        /// </summary>
        ISmartPlayVendorService VendorService { get; }

        /// <summary>
        /// Check in a reservation
        /// </summary>
        Task CheckInAsync(SmartPlayReservationDetail reservationDetail);

        /// <summary>
        ///     Gets reservation booking info. this has the pricing detail and booking option selected during booking.
        /// </summary>
        /// <returns>Instance to <see cref="ReservationBookingInfo" /> object.</returns>
        Task<ReservationBookingInfo> GetReservationBookingInfoAsync(BookingInfoRequest bookingInfoRequest, string vendorId);
       
        /// <summary>
        /// Gets a previously cached reservation detail.
        /// </summary>
        /// <param name="email">The email used during search for the reservation</param>
        /// <param name="confirmationNumber">The confirmaiton number</param>
        Task<SmartPlayReservationDetail> GetCachedReservationAsync(string email, string confirmationNumber);

        /// <summary>
        ///     Saves a reservation object to be used later. This will be stored for the duration of the application and will be reused
        ///     if available.
        /// </summary>
        /// <param name="email">The email used during search for the reservation</param>
        /// <param name="reservationDetail">Instance to the reservation object.</param>
        Task SaveReservationForCheckInAsync(string email, SmartPlayReservationDetail reservationDetail);
        
        /// <summary>
        /// Event when checkin required
        /// </summary>
        event EventHandler<SmartPlayReservationDetail> CheckInResponse;

        /// <summary>
        /// Event when there is an error
        /// </summary>
        event EventHandler<Exception> Error;
    }
}
