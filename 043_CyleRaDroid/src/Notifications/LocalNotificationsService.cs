/*
 * Posts Android system notifications and uses a notification cache to avoid showing the same
 * positive id twice. SendNotification drops blank titles or bodies, checks the cache, builds a
 * notification whose tap opens SplashActivity with the url and id as extras, posts it, then
 * records the id as seen. Ids of 0 or less skip both the cache check and the recording.
 */
using Android.App;
using AndroidX.Core.App;
using CyleRa.Business;
using CyleRa.Business.Notifications;
using System;
using System.Threading.Tasks;
using Context = Android.Content.Context;
using Intent = Android.Content.Intent;
using ActivityFlags = Android.Content.ActivityFlags;

namespace CyleRa.Droid.Notifications
{
    public class LocalNotificationsService : ILocalNotificationsService
    {
        protected readonly Context _context;
        protected readonly INotificationCache _cache;

        public LocalNotificationsService(Context context, INotificationCache cache)
        {
            // The context is required; the cache is not checked here, but it is only used for ids
            // above 0.
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _cache = cache;
        }

        public void SendNotification(string messageBody, string messageTitle, string url = "", int id = 0, bool allowDuplicates = false)
        {
            if (string.IsNullOrWhiteSpace(messageTitle) || string.IsNullOrWhiteSpace(messageBody)) return;

            // Blocks the caller until the asynchronous cache lookup finishes, and stops if this id
            // was already shown.
            if (id > 0 && Task.Run(() => _cache.HasSeenAsync(id.ToString())).Result) return;

            PendingIntent pendingIntent = CreateIntent(url, id);

            // The notification is posted on the channel with this fixed id.
            var notificationBuilder = new NotificationCompat.Builder(_context, "12345ChannelID")
               .SetContentTitle(messageTitle)
               .SetSmallIcon(Resource.Drawable.notification_icon_image)
               .SetContentText(messageBody)
               .SetAutoCancel(true)
               .SetShowWhen(false)
               .SetContentIntent(pendingIntent);

            NotificationManager notificationManager = NotificationManager.FromContext(_context);
            // Notifying with an id that is already showing replaces that notification, so all id-0
            // messages share one slot.
            notificationManager.Notify(id, notificationBuilder.Build());

            // Runs without awaiting after posting. With allowDuplicates the id is never recorded,
            // so the same id can be shown again.
            if (id > 0 && !allowDuplicates)
            {
                Task.Run(async () => await _cache.MarkNotificationAsRead(id.ToString()));
            }
        }

        private PendingIntent CreateIntent(string url, int id)
        {
            // ClearTop makes an existing SplashActivity instance the top of the task instead of
            // stacking a new copy above other activities.
            Intent intent = new Intent(_context, typeof(SplashActivity))
                .AddFlags(ActivityFlags.ClearTop);

            if (!string.IsNullOrWhiteSpace(url))
            {
                intent.PutExtra("Url", url);
            }

            if (id > 0) intent.PutExtra("NotificationId", id);

            // Immutable is added from API 23, where the flag exists; UpdateCurrent lets a new
            // intent's extras replace those of an existing PendingIntent with the same request
            // code.
            var pendingFlags = (int)Android.OS.Build.VERSION.SdkInt >= 23 ? PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable : PendingIntentFlags.UpdateCurrent;

            // Using id as the request code keeps PendingIntents for different ids apart.
            return PendingIntent.GetActivity(_context, id, intent, pendingFlags);
        }
    }
}
