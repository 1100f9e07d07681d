// Stand-in for Firebase Cloud Messaging's service side and Firebase Instance ID
// (Xamarin.Firebase.Messaging, Xamarin.Firebase.Iid): the services the app overrides to receive
// push messages and new tokens, a message's sender, id, time and notification part, and the
// instance id. There is no Firebase project here: no message or token arrives unless a host or
// test hands one to the service; the instance id holds a token made for the run, as a device is
// given one when the app is installed.
using System.Collections.Generic;

namespace Firebase.Messaging
{
    public abstract class FirebaseMessagingService : Android.App.Service
    {
        public virtual void OnMessageReceived (RemoteMessage message) { }

        public virtual void OnNewToken (string token) { }
    }

    public partial class RemoteMessage
    {
        public RemoteMessage (IDictionary<string, string> data, string from, string messageId, long sentTime, Notification notification) : this (data)
        {
            From = from;
            MessageId = messageId;
            SentTime = sentTime;
            notificationPart = notification;
        }

        readonly Notification notificationPart;

        public string From { get; }
        public string MessageId { get; }
        public long SentTime { get; }

        /// <summary>The notification part of the message; null for a data-only message.</summary>
        public Notification GetNotification () => notificationPart;

        public class Notification : Java.Lang.Object
        {
            public Notification (string title, string body)
            {
                Title = title;
                Body = body;
            }

            public string Title { get; }
            public string Body { get; }
        }
    }
}

namespace Firebase.Iid
{
    public abstract class FirebaseInstanceIdService : Android.App.Service
    {
        public virtual void OnTokenRefresh () { }
    }

    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId ();

        /// <summary>This run's token: no Firebase project issues one here, so it is made at first use.</summary>
        public string Token { get; } = System.Guid.NewGuid ().ToString ("N");
    }
}
