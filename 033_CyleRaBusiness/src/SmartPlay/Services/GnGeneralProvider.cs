using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.Geofence;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Api;
using CyleRa.Mobile.Models;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Model;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Providers;
using Plugin.Geolocator;
using SolreZo.AppConfig;

namespace CyleRa.Business.SmartPlay.Services
{
    /// <summary>
    /// What SmartPlay asks of the course app: its SmartPlay settings (app config), the signed-in
    /// golfer's reservations to check in, the facility, the device's position and id, and the
    /// ordering session window.
    /// </summary>
    public class GnGeneralProvider : IGnGeneralProvider
    {
        protected const string SessionStartCacheKey = "GnGeneralProvider.SessionStart";
        protected const string DeviceGuidCacheKey = "GnGeneralProvider.DeviceGuid";
        protected const string DateFormat = "yyyy-MM-ddTHH:mm";

        protected IAuthenticationService AuthenticationService { get; }

        protected ICyleRaReservationConfirmationApi ReservationApi { get; }

        protected ICyleRaFacilityApi FacilityApi { get; }

        protected SmartPlayConfig Config => AppConfigService.Configs.SmartPlay;

        protected IBlobCache Cache => BlobCache.LocalMachine;

        public GnGeneralProvider(IAuthenticationService authenticationService, ICyleRaReservationConfirmationApi reservationApi,
            ICyleRaFacilityApi facilityApi)
        {
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            ReservationApi = reservationApi ?? throw new ArgumentNullException(nameof(reservationApi));
            FacilityApi = facilityApi ?? throw new ArgumentNullException(nameof(facilityApi));
        }

        public int MenuCacheTimeMinutes => Config.MenuCacheTimeMinutes;

        public int NearbyFacilityAccuracyInMiles => Config.NearbyFacilityAccuracyInMiles;

        public int SmartPlaySessionDurationInMinutes => Config.SmartPlaySessionDurationInMinutes;

        public string SessionExpiredMessageTitle => Config.SessionExpiredMessageTitle;

        public string SessionExpiredMessageText => Config.SessionExpiredMessageText;

        public string SessionExpiredMessageAction => Config.SessionExpiredMessageActionText;

        public bool IsApiErrorMessageEnabled => Config.IsApiErrorMessageEnabled ?? SmartPlayConfig.IsApiErrorMessageEnabledConst;

        public string GeneralApiErrorMessage => Config.GeneralApiErrorMessage;

        public bool IsApiErrorMessageCleanupEnabled => Config.IsApiErrorMessageCleanupEnabled;

        public string ApiErrorMessageCleanupRegex => Config.ApiErrorMessageCleanupRegex;

        public string FoodBeverageTrackingCode => Config.FoodBeverageTrackingCode;

        public string PayCheckInTrackingCode => Config.PayCheckInTrackingCode;

        public string FeaturedProductTrackingCode => Config.FeaturedProductTrackingCode;

        public string PayCheckInAndFeaturedTrackingCode => Config.PayCheckInAndFeaturedTrackingCode;

        public int OrdersSearchStartTimeOffset => Config.OrdersSearchStartTimeOffset;

        public int OrdersSearchEndTimeOffset => Config.OrdersSearchEndTimeOffset;

        public GreenFeeOrderState GFOrderState => Config.GFOrderState;

        public string FoodAndBeverageSponsorImageUrl => Config.FoodAndBeverageSponsorImageUrl;

        public bool IsExtraProductsEnabled => Config.IsExtraProductsEnabled;

        public List<int> GetProductLineIds => Config.ProductLineIds;

        public Dictionary<string, string> CategoryNames => Config.CategoryNames;

        public int MaxProducts => Config.MaxProducts;

        public string ProductUrlTemplate => Config.ProductUrlTemplate;

        public List<SmartPlayReservationDetail> ReservationForCheckIn { get; set; }

        public int GetChannelId() => AppEnvironment.ChannelId;

        public bool GetSettingEnabled(SmartPlaySetting setting) => Config.EnabledSettings?.Contains(setting) == true;

        public bool IsVendorBlacklisted(FacilityVendor vendorDetail) =>
            vendorDetail?.VendorId != null && Config.VendorBlackList?.Contains(vendorDetail.VendorId) == true;

        /// <summary>
        /// Today's uncancelled reservations of the signed-in golfer at the facility; none for a
        /// guest.
        /// </summary>
        public async Task<List<SmartPlayReservationDetail>> GetReservationsForCheckInAsync(long facilityId)
        {
            var email = await GetSignedInEmailAsync();
            if (email == null)
                return new List<SmartPlayReservationDetail>();

            var today = DateTime.Today;
            var reservations = await ReservationApi.GetReservations(email, GetChannelId().ToString(), null, 100, 0, null, "asc",
                today.ToString(DateFormat), today.AddDays(1).ToString(DateFormat), null, facilityId.ToString());

            return reservations?.Reservations?
                .Where(r => r.Status != ReservationStatus.Cancelled)
                .Select(ToReservationDetail)
                .ToList() ?? new List<SmartPlayReservationDetail>();
        }

        public async Task<SmartPlayReservationDetail> GetReservationForCheckInAsync(long reservationId)
        {
            var email = await GetSignedInEmailAsync();
            if (email == null)
                return null;

            var reservation = await ReservationApi.GetReservation(email, reservationId);
            return reservation == null ? null : ToReservationDetail(reservation);
        }

        public Task<FacilityDetail> GetFacilityDetailAsync(long facility) =>
            FacilityApi.GetFacility(GetChannelId().ToString(), (int)facility);

        public async Task<Location> GetCurrentLocationAsync(double accuracy = 100)
        {
            var locator = CrossGeolocator.Current;
            locator.DesiredAccuracy = accuracy;
            var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(30));
            return new Location { lat = position.Latitude, lng = position.Longitude };
        }

        public Task UpdateAuthenticatedCustomerInfoAsync() =>
            Locator.Get<ISmartPlayCustomerInfoService>().UpdateAuthenticatedCustomerInfoAsync();

        public Task UpdateGuestInfoAsync(string email, string phoneNumber) =>
            Locator.Get<ISmartPlayCustomerInfoService>().UpdateGuestInfoAsync(email, phoneNumber);

        public void RestartSmartPlaySession()
        {
            Cache.InsertObject(SessionStartCacheKey, DateTime.Now).Wait();
        }

        /// <summary>
        /// Active while less than the session duration has passed since the last restart.
        /// </summary>
        public async Task<bool> IsSmartPlaySessionActiveAsync()
        {
            var start = await Cache.GetOrCreateObject(SessionStartCacheKey, () => DateTime.MinValue);
            return start > DateTime.Now.AddMinutes(-SmartPlaySessionDurationInMinutes);
        }

        /// <summary>
        /// One id for this installation, made on first use and kept.
        /// </summary>
        public async Task<string> GetDeviceGuid() =>
            await Cache.GetOrCreateObject(DeviceGuidCacheKey, () => Guid.NewGuid().ToString());

        public void LogException(Exception ex, string methodName, params (string, string)[] extras) =>
            ExceptionService.LogException(ex, nameof(GnGeneralProvider), methodName, extras);

        public void TrackFoodAndBeverageSponsorShowing() =>
            Locator.Get<Service.IAnalyticsService>().OnEvent(AnalyticsConstant.EVENT_NAME_SPONSORSHIP, AnalyticsConstant.EVENT_CATEGORY_SPONSORSHIP,
                AnalyticsConstant.EVENT_ACTION_IMPRESSION, "Food and Beverage");

        protected async Task<string> GetSignedInEmailAsync()
        {
            if (!await AuthenticationService.IsAuthenticated())
                return null;

            return (await AuthenticationService.GetUserProfileAsync(false))?.EmailAddress;
        }

        protected virtual SmartPlayReservationDetail ToReservationDetail(ReservationConfirmation reservation) => new SmartPlayReservationDetail
        {
            Id = reservation.ReservationID,
            FacilityId = reservation.Invoice?.FacilityID ?? 0,
            ConfirmationNumber = reservation.ConfirmationNumber,
            Date = reservation.Invoice?.Time ?? default(DateTime),
            CurrencyCode = reservation.Invoice?.CurrencyCode,
            ReservationPlayerCount = reservation.ReservationPlayerCount,
            PaymentDetails = reservation.PaymentDetails,
            FacilityName = reservation.ExpandedFacility?.Name,
        };
    }
}
