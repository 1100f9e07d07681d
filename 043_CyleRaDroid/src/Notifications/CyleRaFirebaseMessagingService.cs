/*
 * Receives Firebase push messages and token refreshes. OnMessageReceived reads title, body, id,
 * url, recipient policy and type from the data payload. An in-app type triggers a background
 * download of the in-app notification list. The recipient policy, together with on-course state
 * and the location service, decides whether a local notification is shown through the local
 * notifications service. Each dependency is resolved from the Locator on every access, so
 * registrations must exist before messages arrive.
 */
using Android.App;
using Android.Util;
using Firebase.Messaging;
using CyleRa.Business;
using CyleRa.Business.Geofence;
using CyleRa.Business.Inbox;
using CyleRa.Business.Services.CoursePlay;
using CyleRa.Droid.Geofence;
using Cylera.Mobile.Services.AuthenticationService;
using System;
using System.Threading.Tasks;

namespace CyleRa.Droid.Notifications
{
    /// <summary>
    /// Exported with the Firebase messaging and instance-id intent filters so the Firebase library
    /// can deliver messages and token events to this service.
    /// </summary>
    [Service(Exported = true)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class CyleRaFirebaseMessagingService : FirebaseMessagingService
    {
        private const string TAG = "CyleRaFirebaseMsgService";

        private ILocalNotificationsService LocalNotificationsService => Locator.Get<ILocalNotificationsService>();

        private IOnPropertyLocationChecker OnPropertyLocationChecker => Locator.Get<IOnPropertyLocationChecker>();

        private IInAppNotificationsService InAppNotificationsService => Locator.Get<IInAppNotificationsService>();

        private IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "From: " + message.From);

            //retrieve notification id and message
            message.Data.TryGetValue("Title", out string title);
            message.Data.TryGetValue("Message", out string messageBody);
            message.Data.TryGetValue("NotificationId", out string notificationId);
            message.Data.TryGetValue("Url", out string url);
            message.Data.TryGetValue("Recipients", out string recipients);
            message.Data.TryGetValue("NotificationType", out string notificationType);

            // A missing or non-numeric id leaves id at 0, which the local notification service
            // treats as having no duplicate tracking.
            int.TryParse(notificationId, out int id);

            if (notificationType == "InApp")
            {
                // Started without awaiting, so the download runs independently of the rest of this
                // handler and of any notification shown below.
                Task.Run(async () => await InAppNotificationsService.TryDownloadAllNotificationsAsync());
            }

            // && binds tighter than ||, so AllAppUsers and EmailsFiltered always qualify, while
            // OnPropertyUsers also needs the user on course and the location tracker running in
            // the foreground.
            var policyToFollow = recipients == "AllAppUsers" || recipients == "EmailsFiltered" || recipients == "OnPropertyUsers" && OnPropertyLocationChecker.IsOnCourse && DroidLocationTrackerService.IsServiceRunningInForeground(this);

            if (policyToFollow)
            {
                LocalNotificationsService.SendNotification(messageBody, title, url, id);
            }
        }

        public override void OnNewToken(string token)
        {
            // The token is stored only when the registered authentication service is the scoring
            // implementation; otherwise it is ignored.
            if (AuthenticationService is ScoringAuthenticationService scoringAuthenticationService)
                scoringAuthenticationService.FirebaseToken = token;
        }
    }
}
