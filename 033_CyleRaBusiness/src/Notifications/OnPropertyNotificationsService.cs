/*
 * Fetches the arrival or departure notification for the signed-in user. It reads the user's
 * profile, asks the notifications API with the application id and the user's email, and maps the
 * result into an OnPropertyNotificationViewModel. Both fetches follow the same steps and share
 * Map, which always returns a view model, even an empty one. A missing profile sends a null email
 * to the API. Awaits use ConfigureAwait(false), so callers should not expect to be back on the UI
 * thread. The constructor rejects null dependencies with ArgumentNullException.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Model;
using OnPropertyNotification = CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications.Notification;

namespace CyleRa.Business.Notifications
{
    public class OnPropertyNotificationsService : IOnPropertyNotificationsService
    {
        private readonly IAuthenticationService _authenticationService;
        private readonly INotificationsApiRefit _notificationsApiRefit;

        public OnPropertyNotificationsService(IAuthenticationService authenticationService, INotificationsApiRefit notificationsApiRefit)
        {
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            _notificationsApiRefit = notificationsApiRefit ?? throw new ArgumentNullException(nameof(notificationsApiRefit));
        }

        public async Task<OnPropertyNotificationViewModel> GetNotificationOnArrivalAsync()
        {
            UserProfile user = await _authenticationService.GetUserProfileAsync(false).ConfigureAwait(false);
            OnPropertyNotification notification = await _notificationsApiRefit.GetNotificationOnArrival(CyleraConfigConstant.ApplicationId, user?.EmailAddress).ConfigureAwait(false);
            return Map(notification);
        }

        public async Task<OnPropertyNotificationViewModel> GetNotificationOnDepartureAsync()
        {
            UserProfile user = await _authenticationService.GetUserProfileAsync(false).ConfigureAwait(false);
            // Same steps as the arrival fetch, but it calls the departure endpoint.
            OnPropertyNotification notification = await _notificationsApiRefit.GetNotificationOnDeparture(CyleraConfigConstant.ApplicationId, user?.EmailAddress).ConfigureAwait(false);
            return Map(notification);
        }

        /// <summary>
        /// Never returns null. A null notification gives a view model with default fields.
        /// </summary>
        private OnPropertyNotificationViewModel Map(OnPropertyNotification notification)
        {
            var viewModel = new OnPropertyNotificationViewModel();
            viewModel.MapFromBusinessObject(notification);
            return viewModel;
        }
    }
}
