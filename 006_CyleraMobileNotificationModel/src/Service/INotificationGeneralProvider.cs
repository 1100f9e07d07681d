/*
 * Supplies the app name, an avatar-to-image-URL lookup, and a string-keyed text cache with
 * optional expiry to the notification code.
 */
using System;
using System.Threading.Tasks;

namespace Cylera.Mobile.Notification.Model.Service
{
    public interface INotificationGeneralProvider
    {
        string AppName { get; }
        string GetUserImageUrl(string avatar);
        Task<string> GetCachedValueForKeyAsync(string key);
        Task SetCachedValueForKeyAsync(string key, string content, TimeSpan? expirationTime = null);
        Task InvalidateCachedValueForKeyAsync(string key);
    }
}
