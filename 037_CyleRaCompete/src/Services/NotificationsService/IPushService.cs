/*
 * Sets up push notifications: it loads app, device and notification settings, registers or
 * unregisters a push token, and updates user settings, with a flag for logout.
 */
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.NotificationsService
{
    public interface IPushService
    {
        Task GetAppSettingsByAppID();

        Task GetDeviceInfo();

        Task GetNotificationSettings();

        Task UpdateUserSettings(string customerID, bool isLoggedOut = false);

        Task RegisterToken(string pushToken);

        Task UnregisterToken(string pushToken);

        Task UpdateNotificationSettings();
    }
}
