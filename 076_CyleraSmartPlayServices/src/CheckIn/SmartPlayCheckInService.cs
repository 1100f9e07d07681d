namespace Cylera.Smart.Play.Services.CheckIn
{
    using System;
    using System.Threading.Tasks;
    using Akavache;
    using Cylera.Mobile.Services.Authentication.Models;
    using Cylera.Mobile.Services.AuthenticationService;
    using Cylera.Smart.Play.Model.Data;
    using Cylera.Smart.Play.Model.DataContracts;
    using Cylera.Smart.Play.Model.Providers;
    using Cylera.Smart.Play.Model.Services.CheckIn;
    using Cylera.Smart.Play.Model.Services.Vendor;
    using System.Reactive.Linq;

    /// <summary>
    /// Smart Play CheckIn service.
    /// </summary>
    /// <seealso cref="Cylera.Smart.Play.Model.Services.CheckIn.ISmartPlayCheckInService" />
    public class SmartPlayCheckInService : ISmartPlayCheckInService
    {
        /// <summary>
        /// Occurs when [check in response].
        /// </summary>
        public event EventHandler<SmartPlayReservationDetail> CheckInResponse;

        /// <summary>
        /// Occurs when [error].
        /// </summary>
        public event EventHandler<Exception> Error;

        /// <summary>
        /// Gets or sets the general provider.
        /// </summary>
        /// <value>
        /// The general provider.
        /// </value>
        public IGnGeneralProvider GeneralProvider { get; set; }

        /// <summary>
        /// Gets or sets the check in API provider.
        /// </summary>
        /// <value>
        /// The check in API provider.
        /// </value>
        public ISmartPlayCheckInApiProvider CheckInApiProvider { get; set; }

        /// <summary>
        /// Gets or sets the authentication service.
        /// </summary>
        /// <value>
        /// The authentication service.
        /// </value>
        public IAuthenticationService AuthenticationService { get; set; }

        /// <summary>
        /// Gets or sets the vendor service.
        /// </summary>
        /// <value>
        /// The vendor service.
        /// </value>
        public ISmartPlayVendorService VendorService { get; set; }
        
        /// <summary>
        /// Each access returns the shared local-machine cache, so check-ins saved here are seen by
        /// any code that reads the same key from that store.
        /// </summary>
        protected IBlobCache Cache
        {
            get
            {
                return BlobCache.LocalMachine;
            }
        }
        /// <summary>
        /// Saved check-ins expire after twelve hours, after which GetCachedReservationAsync finds
        /// nothing and returns null.
        /// </summary>
        private readonly TimeSpan expirationCheckIn = new TimeSpan(12, 0, 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartPlayCheckInService"/> class.
        /// </summary>
        /// <param name="generalProvider">The general provider.</param>
        /// <param name="checkInApiProvider">The check in API provider.</param>
        /// <param name="authenticationService">The authentication service.</param>
        /// <param name="vendorService">The vendor service.</param>
        /// <exception cref="ArgumentNullException">
        /// GeneralProvider
        /// or
        /// CheckInApiProvider
        /// or
        /// AuthenticationService
        /// or
        /// VendorService
        /// </exception>
        public SmartPlayCheckInService(IGnGeneralProvider generalProvider, ISmartPlayCheckInApiProvider checkInApiProvider, IAuthenticationService authenticationService, ISmartPlayVendorService vendorService)
        {
            // The exception carries the property name rather than the constructor parameter name.
            this.GeneralProvider = generalProvider ?? throw new ArgumentNullException("GeneralProvider");
            this.CheckInApiProvider = checkInApiProvider ?? throw new ArgumentNullException("CheckInApiProvider");
            this.AuthenticationService = authenticationService ?? throw new ArgumentNullException("AuthenticationService");
            this.VendorService = vendorService ?? throw new ArgumentNullException("VendorService");
        }

        /// <summary>
        /// Check-in on golf course.
        /// </summary>
        /// <param name="reservationDetail">The reservation detail.</param>
        /// <returns></returns>
        public async Task CheckInAsync(SmartPlayReservationDetail reservationDetail)
        {
            // Signed-out players get the Error event and no API call is made, so CheckInResponse
            // is raised only for an authenticated user.
            bool isAuthenticated = await this.AuthenticationService.IsAuthenticated();
            if (!isAuthenticated)
            {
                Error?.Invoke(this, new Exception("Authentication fail"));
                return;
            }

            // The request carries only the booking slots; the reservation is identified by its Id,
            // passed separately to the API call.
            var checkInReservationRequest = new CheckInReservationRequest()
            {
                AvaliableBookingSlots = reservationDetail.AvaliableBookingSlots
            };
            UserProfile profile = await this.AuthenticationService.GetUserProfileAsync(false);
            // The player's profile email goes with the request, and the same email later forms the
            // cache key, so both must come from the same profile.
            var result = await CheckInApiProvider.CheckInReservationAsync(checkInReservationRequest, profile.EmailAddress, reservationDetail.Id);

            if (result.Success)
            {
                var email = profile.EmailAddress;
                // The reservation is cached before the event is raised, so handlers can already
                // read it back by email and confirmation number.
                await SaveReservationForCheckInAsync(email, reservationDetail);
                CheckInResponse?.Invoke(this, reservationDetail);
            }
            else
            {
                // A failed result is reported only through the Error event; nothing is cached.
                Error?.Invoke(this, result.Error);
            }
        }

        /// <summary>
        /// Save reservation for check-in
        /// </summary>
        /// <param name="email"></param>
        /// <param name="reservationDetail"></param>
        /// <returns></returns>
        public async virtual Task SaveReservationForCheckInAsync(string email, SmartPlayReservationDetail reservationDetail)
        {
            var key = GetReservationKey(email, reservationDetail.ConfirmationNumber);
            await Cache.InsertObject(key, reservationDetail, expirationCheckIn);
        }

        /// <summary>
        /// Get reservation booking info
        /// </summary>
        /// <param name="bookingInfoRequest"></param>
        /// <param name="vendorId"></param>
        /// <returns></returns>
        public async Task<ReservationBookingInfo> GetReservationBookingInfoAsync(BookingInfoRequest bookingInfoRequest, string vendorId)
        {
            // Any failure in the status lookup is swallowed and turned into a null result, so
            // callers must treat null as "status unknown".
            try
            {
                var result = await CheckInApiProvider.GetReservationCheckInStatusAsync(bookingInfoRequest, vendorId);
                return result.Result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get cached reservation
        /// </summary>
        /// <param name="email"></param>
        /// <param name="confirmationNumber"></param>
        /// <returns>Reservation detail</returns>
        public async Task<SmartPlayReservationDetail> GetCachedReservationAsync(string email, string confirmationNumber)
        {
            SmartPlayReservationDetail reservation = null;
            string key = null;

            // The cache throws when the key is missing or expired, and that case is returned as
            // null rather than thrown.
            try
            {
                key = GetReservationKey(email, confirmationNumber);
                reservation = await Cache.GetObject<SmartPlayReservationDetail>(key);
            }
            catch (Exception)
            { }

            return reservation;
        }

        /// <summary>
        /// Get reservation key
        /// </summary>
        /// <param name="email"></param>
        /// <param name="confirmationNumber"></param>
        /// <returns></returns>
        protected virtual string GetReservationKey(string email, string confirmationNumber)
        {
            // Joins email and confirmation number with a hyphen, e.g. "{email}-ABC123"; saving and
            // lookup both use this, so an override changes both.
            return $"{email}-{confirmationNumber}";
        }
    }
}
