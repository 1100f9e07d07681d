// Stands in for Android's notifications and pending intents (Mono.Android's Android.App, and
// AndroidX.Core's NotificationCompat and NotificationManagerCompat, also under the support
// library's names): a pending intent keeps the
// intent it will start and how; a notification keeps its title, text, icon and content intent;
// the notification manager keeps what is shown under each id (a new one with the same id replaces
// it). Nothing is drawn: the host reads the shown notifications, and sending a pending intent
// starts its activity or broadcasts its intent.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [System.Flags]
    public enum PendingIntentFlags
    {
        Mutable = 33554432,
        Immutable = 67108864,
        UpdateCurrent = 134217728,
        CancelCurrent = 268435456,
        NoCreate = 536870912,
        OneShot = 1073741824
    }

    [Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed partial class PendingIntent : Java.Lang.Object
    {
        readonly Context context;
        readonly bool broadcast;

        PendingIntent (Context context, int requestCode, Intent intent, PendingIntentFlags flags, bool broadcast)
        {
            this.context = context;
            this.broadcast = broadcast;
            RequestCode = requestCode;
            Intent = intent;
            Flags = flags;
        }

        public int RequestCode { get; }
        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }

        public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent (context, requestCode, intent, flags, false);

        public static PendingIntent GetBroadcast (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent (context, requestCode, intent, flags, true);

        /// <summary>Does what the pending intent was made for, as a tap on its notification does.</summary>
        public void Send ()
        {
            if (broadcast)
                context.SendBroadcast (Intent);
            else
                context.StartActivity (Intent);
        }
    }

    [Register ("android/app/Notification", DoNotGenerateAcw = true)]
    public partial class Notification : Java.Lang.Object
    {
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public int SmallIcon { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public bool ShowWhen { get; internal set; } = true;
        public PendingIntent ContentIntent { get; internal set; }
    }

    [Register ("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public partial class NotificationManager : Java.Lang.Object
    {
        static readonly NotificationManager manager = new NotificationManager ();

        /// <summary>The notifications shown, by id.</summary>
        public IDictionary<int, Notification> Shown { get; } = new Dictionary<int, Notification> ();

        public static NotificationManager FromContext (Context context) => manager;

        public void Notify (int id, Notification notification)
        {
            lock (Shown)
                Shown [id] = notification;
        }

        public void Cancel (int id)
        {
            lock (Shown)
                Shown.Remove (id);
        }
    }
}

namespace AndroidX.Core.App
{
    using Android.App;

    [Register ("androidx/core/app/NotificationCompat", DoNotGenerateAcw = true)]
    public partial class NotificationCompat : Java.Lang.Object
    {
        [Register ("androidx/core/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
        public partial class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification ();

            public Builder (Context context, string channelId)
            {
                ChannelId = channelId;
            }

            public string ChannelId { get; }

            public Builder SetContentTitle (string title) { notification.Title = title; return this; }
            public Builder SetContentText (string text) { notification.Text = text; return this; }
            public Builder SetSmallIcon (int icon) { notification.SmallIcon = icon; return this; }
            public Builder SetAutoCancel (bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
            public Builder SetShowWhen (bool showWhen) { notification.ShowWhen = showWhen; return this; }
            public Builder SetContentIntent (PendingIntent intent) { notification.ContentIntent = intent; return this; }

            public Notification Build () => notification;
        }
    }

    /// <summary>The app's notification manager, the same one the platform's hands out.</summary>
    [Register ("androidx/core/app/NotificationManagerCompat", DoNotGenerateAcw = true)]
    public partial class NotificationManagerCompat : Java.Lang.Object
    {
        readonly NotificationManager manager;

        internal NotificationManagerCompat (NotificationManager manager)
        {
            this.manager = manager;
        }

        public static NotificationManagerCompat From (Context context) => new NotificationManagerCompat (NotificationManager.FromContext (context));

        public void Notify (int id, Notification notification) => manager.Notify (id, notification);
    }
}

namespace Android.Support.V4.App
{
    /// <summary>The support library's names for the same notification helpers.</summary>
    [Register ("android/support/v4/app/NotificationCompat", DoNotGenerateAcw = true)]
    public partial class NotificationCompat : AndroidX.Core.App.NotificationCompat
    {
    }

    [Register ("android/support/v4/app/NotificationManagerCompat", DoNotGenerateAcw = true)]
    public partial class NotificationManagerCompat : AndroidX.Core.App.NotificationManagerCompat
    {
        NotificationManagerCompat () : base (null)
        {
        }
    }
}
