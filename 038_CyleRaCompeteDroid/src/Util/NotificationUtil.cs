/*
 * Helpers for Firebase push messages: classifying a message, wrapping its data in a payload, and
 * checking whether notifications are enabled.
 */
using Android.Content;
using AndroidX.Core.App;
using Firebase.Messaging;
using CyleRa.Compete.Notifications.Models;

namespace CyleRa.Compete.Droid.Util
{
    public static class NotificationUtil
    {
        public static bool IsSilentPush(this RemoteMessage remoteMessage)
        {
            // A message is silent when it carries data but no CompeteAppLink key. A null message
            // or empty data gives false.
            return remoteMessage?.Data?.Count > 0 && !remoteMessage.Data.ContainsKey("CompeteAppLink");            
        }

        public static NotificationPayload GetCustomPayload(this RemoteMessage remoteMessage)
        {
            // A null message or null data gives a null payload, so callers must check the result
            // before using it.
            var data = remoteMessage?.Data;
            if (data != null)
            {
                return new NotificationPayload(data);
            }
            return null;
        }

        /// <summary>
        /// Whether the user lets the app post notifications.
        /// </summary>
        public static bool HasNotificationPermission(Context context)
        {
            // Reflects the app-level notification setting through NotificationManagerCompat.
            return NotificationManagerCompat.From(context).AreNotificationsEnabled();
        }
    }
}
