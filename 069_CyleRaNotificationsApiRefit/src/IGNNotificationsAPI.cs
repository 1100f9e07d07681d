/*
 * Declares a Refit client for device registration, where register, unregister and list share one
 * path and differ only by HTTP verb.
 */
using System.Threading.Tasks;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Notifications.PushManagement.Models;
using Refit;
using CyleRa.Notification.Common.Contracts;

namespace CyleRa.Notifications.Api.Refit
{
    [Headers("Accept: application/json")]
    public interface IGNNotificationsAPI
    {
        /// <summary>
        /// Refit sends request as the JSON body, and AppID, absent from the route, as a query
        /// parameter.
        /// </summary>
        [Post("/api/DeviceRegistration")]
        [CustomerTokenHeader]
        Task<User> RegisterDevice(DeviceRegistrationRequest request, string AppID);

        /// <summary>
        /// With no route placeholders, DeviceID and AppID both travel as query parameters.
        /// </summary>
        [Delete("/api/DeviceRegistration")]
        [CustomerTokenHeader]
        Task<bool> UnregisterDevice(string DeviceID, string AppID);

        [Get("/api/DeviceRegistration")]
        [CustomerTokenHeader]
        Task<User> GetRegisteredDevices(string AppID);
    }
}
