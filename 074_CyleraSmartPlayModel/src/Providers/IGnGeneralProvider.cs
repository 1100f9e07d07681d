using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using CyleRa.Mobile.Models;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Smart.Play.Model.Providers
{
    public interface IGnGeneralProvider
    {

        int MenuCacheTimeMinutes { get; }




        /// <summary>
        /// Integer miles, so fractional accuracy cannot be expressed.
        /// </summary>
        int NearbyFacilityAccuracyInMiles { get; }


        int SmartPlaySessionDurationInMinutes { get; }


        string SessionExpiredMessageTitle { get; }


        string SessionExpiredMessageText { get; }


        string SessionExpiredMessageAction { get; }

        int GetChannelId();


        /// <summary>
        /// Settable cache of reservations; separate from the results of the async lookups below.
        /// </summary>
        List<SmartPlayReservationDetail> ReservationForCheckIn { get; set; }


        Task<List<SmartPlayReservationDetail>> GetReservationsForCheckInAsync(long facilityId);

        Task<SmartPlayReservationDetail> GetReservationForCheckInAsync(long reservationId);

        Task<FacilityDetail> GetFacilityDetailAsync(long facility);

        /// <summary>
        /// Accuracy defaults to 100; its unit is not fixed by this contract, unlike the miles used
        /// for nearby facilities.
        /// </summary>
        Task<Location> GetCurrentLocationAsync(double accuracy = 100);

        Task UpdateAuthenticatedCustomerInfoAsync();

        Task UpdateGuestInfoAsync(string email, string phoneNumber);


        /// <summary>
        /// Starts a fresh session window whose length is SmartPlaySessionDurationInMinutes.
        /// </summary>
        void RestartSmartPlaySession();

        Task<bool> IsSmartPlaySessionActiveAsync();

        bool IsApiErrorMessageEnabled { get; }

        string GeneralApiErrorMessage { get; }

        bool IsApiErrorMessageCleanupEnabled { get; }

        /// <summary>
        /// Pattern applied to API error text only when IsApiErrorMessageCleanupEnabled is true.
        /// </summary>
        string ApiErrorMessageCleanupRegex { get; }

        bool IsVendorBlacklisted(FacilityVendor vendorDetail);

        Task<string> GetDeviceGuid();

        /// <summary>
        /// Extras are key and value pairs attached to the logged exception.
        /// </summary>
        void LogException(System.Exception ex, System.String methodName, params (string, string)[] extras);



        string FoodBeverageTrackingCode { get; }


        string PayCheckInTrackingCode { get; }



        string FeaturedProductTrackingCode { get; }


        string PayCheckInAndFeaturedTrackingCode { get; }

        /// <summary>
        /// Start and end offsets bound the time window used when searching orders.
        /// </summary>
        int OrdersSearchStartTimeOffset { get; }

        int OrdersSearchEndTimeOffset { get; }

        GreenFeeOrderState GFOrderState { get; }

        bool GetSettingEnabled(SmartPlaySetting setting);

        /// <summary>
        /// Image of the food and beverage sponsor shown on the landing page's menu header.
        /// </summary>
        string FoodAndBeverageSponsorImageUrl { get; }

        /// <summary>
        /// Records that the food and beverage sponsor was shown.
        /// </summary>
        void TrackFoodAndBeverageSponsorShowing();

        /// <summary>
        /// Whether extra products (product lines) may be offered at pay and check-in.
        /// </summary>
        bool IsExtraProductsEnabled { get; }

        /// <summary>
        /// The product lines asked for at pay and check-in.
        /// </summary>
        List<int> GetProductLineIds { get; }

        /// <summary>
        /// Display names of product line categories by category id; the order of the keys is the
        /// order the categories are shown in.
        /// </summary>
        Dictionary<string, string> CategoryNames { get; }

        int MaxProducts { get; }

        /// <summary>
        /// Image URL of a product line category, with {0} for the category id.
        /// </summary>
        string ProductUrlTemplate { get; }
    }
}
