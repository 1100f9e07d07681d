using System;
using System.Threading.Tasks;
using CyleRa.Business.Service;
using CyleRa.Model;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Services.Devices;

namespace CyleRa.Business.Services.Geofence
{
    /// <summary>
    /// Tells the SmartPlay backend who is behind this device (the signed-in golfer, or a guest's
    /// email and phone), and asks the platform's geofence manager to refresh the fences around the
    /// main facility.
    /// </summary>
    public class SmartPlayCustomerInfoService : ISmartPlayCustomerInfoService
    {
        protected IAuthenticationService AuthenticationService { get; }

        protected ISmartPlayDevicesService DevicesService { get; }

        /// <summary>
        /// Registered by the platform after the app's modules, so it is looked up when used.
        /// </summary>
        protected ICustomGeofenceManagerService GeofenceManager => Locator.Get<ICustomGeofenceManagerService>();

        public SmartPlayCustomerInfoService(IAuthenticationService authenticationService, ISmartPlayDevicesService devicesService)
        {
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            DevicesService = devicesService ?? throw new ArgumentNullException(nameof(devicesService));
        }

        /// <summary>
        /// After each sign-in the device carries the new golfer and the fences are refreshed.
        /// </summary>
        public void Initialize()
        {
            AuthenticationService.AuthenticationSuccess += (sender, e) =>
            {
                Task.Run(() => UpdateAuthenticatedCustomerInfoAsync());
                RefreshGeofences();
            };
        }

        /// <summary>
        /// Nothing is sent while nobody is signed in; with needValidation, a failure is logged
        /// instead of thrown.
        /// </summary>
        public async Task UpdateAuthenticatedCustomerInfoAsync(bool needValidation = false)
        {
            try
            {
                if (!await AuthenticationService.IsAuthenticated())
                    return;

                var profile = await AuthenticationService.GetUserProfileAsync(false);
                var name = $"{profile?.FirstName} {profile?.LastName}".Trim();
                await DevicesService.UpdateCustomerInformationForDevice(profile?.Guid, name, profile?.EmailAddress, profile?.PhoneNumber, null);
            }
            catch (Exception ex) when (needValidation)
            {
                ExceptionService.LogException(ex, nameof(SmartPlayCustomerInfoService), nameof(UpdateAuthenticatedCustomerInfoAsync));
            }
        }

        public Task UpdateGuestInfoAsync(string email, string phoneNumber) =>
            DevicesService.UpdateCustomerInformationForDevice(null, null, email, phoneNumber, null);

        public void RefreshGeofences()
        {
            if (CyleraConfigConstant.MainFacilityId.HasValue)
            {
                GeofenceManager?.RefreshGeofencesCourseApps(CyleraConfigConstant.MainFacilityId.Value);
            }
        }

        public void RefreshGeofencesPosition() => GeofenceManager?.ForceRefreshGeofencesPosition();
    }
}
