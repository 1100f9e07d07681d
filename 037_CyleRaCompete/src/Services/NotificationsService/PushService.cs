using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Common;
using CyleRa.Notification.Common.Contracts;
using CyleRa.Notifications.Api.Refit;
using CyleRa.Notifications.PushManagement.Models;

namespace CyleRa.Compete.Services.NotificationsService
{
    /// <summary>
    /// Registers this device's push token with the notifications API under the app's id and reads
    /// back what the API holds for it: the registered devices, the app subscription and its
    /// notification settings.
    /// </summary>
    public class PushService : IPushService
    {
        public const string AppId = "cylera_compete_droid";

        protected IGNNotificationsAPI Api { get; }
        protected IAppVersionService AppVersionService { get; }

        public PushService(IGNNotificationsAPI api, IAppVersionService appVersionService)
        {
            Api = api ?? throw new ArgumentNullException(nameof(api));
            AppVersionService = appVersionService ?? throw new ArgumentNullException(nameof(appVersionService));
        }

        public Guid DeviceId { get; } = Guid.NewGuid();

        public string PushToken { get; protected set; }

        public string CustomerId { get; protected set; }

        public User RegisteredUser { get; protected set; }

        public AppSubscription AppSubscription => RegisteredUser?.AppList?.FirstOrDefault(x => x.AppID == AppId);

        public IList<NotificationSettings> NotificationSettings { get; protected set; } = new List<NotificationSettings>();

        public async Task GetAppSettingsByAppID()
        {
            await GetDeviceInfo();
        }

        public async Task GetDeviceInfo()
        {
            RegisteredUser = await Api.GetRegisteredDevices(AppId);
        }

        public async Task GetNotificationSettings()
        {
            await GetDeviceInfo();
            NotificationSettings = AppSubscription?.Settings ?? new List<NotificationSettings>();
        }

        /// <summary>
        /// A logout unregisters the device, so the signed-out golfer gets no more pushes.
        /// </summary>
        public async Task UpdateUserSettings(string customerID, bool isLoggedOut = false)
        {
            CustomerId = isLoggedOut ? null : customerID;
            if (isLoggedOut && PushToken != null)
            {
                await UnregisterToken(PushToken);
            }
        }

        public async Task RegisterToken(string pushToken)
        {
            if (string.IsNullOrWhiteSpace(pushToken)) return;

            var request = new DeviceRegistrationRequest
            {
                Device = new PushDevice
                {
                    DeviceID = DeviceId,
                    DeviceName = Environment.MachineName,
                    OS = "Android",
                    OSVersion = Environment.OSVersion.VersionString,
                    AppVersion = AppVersionService.Version,
                    PushToken = pushToken,
                    Active = true
                }
            };

            RegisteredUser = await Api.RegisterDevice(request, AppId);
            PushToken = pushToken;
        }

        public async Task UnregisterToken(string pushToken)
        {
            if (pushToken == null || pushToken != PushToken) return;

            await Api.UnregisterDevice(DeviceId.ToString(), AppId);
            PushToken = null;
        }

        /// <summary>
        /// Sends the device again, so the API holds the current app version with the token.
        /// </summary>
        public async Task UpdateNotificationSettings()
        {
            if (PushToken != null)
            {
                await RegisterToken(PushToken);
            }
        }
    }
}
