// Stand-in for the Salesforce Marketing Cloud SDK's notifications (com.salesforce.marketingcloud.
// notifications): the message a marketing push carries in its intent, and NotificationManager's
// reading of it (from the intent's extra under MessageExtra). Only the members that the
// project's files call.
using System;
using Android.Content;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Notifications
{
    [Register ("com/salesforce/marketingcloud/notifications/NotificationMessage", DoNotGenerateAcw = true)]
    public partial class NotificationMessage : global::Java.Lang.Object
    {
        readonly Type type;
        readonly string url;

        public NotificationMessage (Type type, string url)
        {
            this.type = type;
            this.url = url;
        }

        public virtual Type InvokeType () { return type; }

        public virtual string Url () { return url; }

        /// <summary>What opening the notification does: open the app, a URL, or a cloud page.</summary>
        [Register ("com/salesforce/marketingcloud/notifications/NotificationMessage$Type", DoNotGenerateAcw = true)]
        public sealed partial class Type : global::Java.Lang.Object
        {
            readonly string name;

            Type (string name)
            {
                this.name = name;
            }

            public static Type None { get; } = new Type ("NONE");
            public static Type OpenDirect { get; } = new Type ("OPEN_DIRECT");
            public static Type OpenCloudPage { get; } = new Type ("OPEN_CLOUD_PAGE");

            public override string ToString () { return name; }
        }
    }

    [Register ("com/salesforce/marketingcloud/notifications/NotificationManager", DoNotGenerateAcw = true)]
    public partial class NotificationManager : global::Java.Lang.Object
    {
        /// <summary>The extra under which a notification's intent carries its message.</summary>
        public const string MessageExtra = "com.salesforce.marketingcloud.notifications.EXTRA_MESSAGE";

        /// <summary>The marketing message the intent carries, null when it carries none.</summary>
        public static NotificationMessage ExtractMessage (Intent intent)
        {
            return intent?.Extras?.Get (MessageExtra) as NotificationMessage;
        }
    }
}
