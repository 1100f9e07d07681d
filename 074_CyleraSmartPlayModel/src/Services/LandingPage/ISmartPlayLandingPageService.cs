using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Model.Services.LandingPage
{
    /// <summary>
    /// Contract for the landing page service methods. 
    /// </summary>
    /// <remarks>
    /// This should be implemented by all of the SmartPlayLandingPageService implementations. 
    /// </remarks>
    public interface ISmartPlayLandingPageService
    {
        /// <summary>
        /// Property that holds the course id of the course that is being loaded in the landing page
        /// </summary>
        long? FacilityId { get; set; }
        
        /// <summary>
        /// Property to hold the instance of the ISmartPlayVendorService
        /// </summary>
        ISmartPlayVendorService VendorService { get; set; }

        /// <summary>
        /// Property that holds the instance to the general provider service
        /// </summary>
        IGnGeneralProvider GeneralProvider { get; set; }

        /// <summary>
        /// Raised with the loaded landing page data when loading succeeds.
        /// </summary>
        event EventHandler<LandingPageResponse> LoadLandingPageResponse;
        /// <summary>
        /// Raised when the requested facility cannot be found. It carries no payload, so the
        /// requested id has to be read from FacilityId.
        /// </summary>
        event EventHandler FacilityNotFoundError;
        /// <summary>
        /// Raised with the exception when loading the landing page fails.
        /// </summary>
        event EventHandler<Exception> Error;
        /// <summary>
        /// Starts loading without returning a task, so callers learn the outcome only through the
        /// three events above and must subscribe before calling. The id is nullable, so a call may
        /// be made without a facility.
        /// </summary>
        void LoadLandingPage(long? idFacility);

        /// <summary>
        /// Instance to the Order Service
        /// </summary>
        ISmartPlayOrderService OrderService { get; }

        /// <summary>
        /// Method to execute for the Check In orchestation
        /// </summary>
        void CheckIn();

        /// <summary>
        /// Update location of the device
        /// </summary>
        void UpdateDevicePosition();

        /// <summary>
        /// Updates the reservation list for orders based on saved data. 
        /// </summary>
        /// <param name="reservations"></param>
        /// <returns></returns>
        Task UpdateReservationDataAsync(List<SmartPlayReservationDetail> reservations);

        /// <summary>
        /// Gets the recent user reservation data for orders. 
        /// </summary>
        /// <returns></returns>
        Task<List<SmartPlayReservationDetail>> GetReservationsAsync(long facilityId);

        /// <summary>
        /// Selects the facility and activates it when it is available now.
        /// </summary>
        void SelectAndTryToActivateFacility(FacilityDetailWithStatus facility);

        /// <summary>
        /// Takes the app back to the given home tab.
        /// </summary>
        void GoBackToHomeTab(int tabIndex);
    }
}
