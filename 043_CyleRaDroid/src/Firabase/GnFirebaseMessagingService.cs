/*
 * Android service that turns each incoming Firebase message into a system notification.
 * OnMessageReceived logs the sender and calls SendNotification, which copies the message's data
 * pairs into an intent for MainActivity and posts a notification that opens it. Exceptions are
 * wrapped in FireBaseException and logged with the sender, sent time and message ID.
 */
using System;

using Android.App;
using Android.Content;
using Android.Media;
using Android.Util;
using Android.Support.V4.App;
using Firebase.Messaging;
using CyleRa.Business.Service;

namespace CyleRa.Droid.Firabase
{
	[Service]
	[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class GnFirebaseMessagingService : FirebaseMessagingService
	{
		const string TAG = "GnFirebaseMessagingService";

		// Serves as both the PendingIntent request code and the notification ID, so each new
		// message replaces the previous notification and its pending intent.
		public const int NotificationId = 5001;

		public override void OnMessageReceived(RemoteMessage message)
		{
			try
			{
				Log.Debug(TAG, "Firebase message From: " + message?.From);
				SendNotification(message);
			}
			catch(Exception ex)
			{
				ExceptionService.LogException(new FireBaseException(ex), TAG, nameof(OnMessageReceived), 
					("MessageFrom", message?.From), ("SentTime", message?.SentTime.ToString()), ("MessageId", message?.MessageId));
			}
		}

		protected virtual void SendNotification(RemoteMessage message)
		{
			var rNotification = message?.GetNotification();
			var messageBody = rNotification?.Body;
			var messageTitle = rNotification?.Title;

			var payloadData = message?.Data;

			Log.Debug(TAG, "Notification Message Body: " + messageBody);

			var intent = new Intent(this, typeof(MainActivity));
			intent.AddFlags(ActivityFlags.ClearTop);
			// Every data pair becomes a string extra; if the message is null, payloadData is null
			// and this loop throws, which the catch in OnMessageReceived logs.
			foreach (var key in payloadData.Keys)
			{
				intent.PutExtra(key, payloadData[key]);
			}
			var pendingIntent = PendingIntent.GetActivity(this, NotificationId, intent, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);
			var notificationBuilder = new NotificationCompat.Builder(this, "12345ChannelID")
				.SetContentTitle(messageTitle)
				.SetSmallIcon(Resource.Drawable.ic_launcher)
				.SetContentText(messageBody)
				.SetAutoCancel(true)
				.SetContentIntent(pendingIntent);

			var notificationManager = NotificationManagerCompat.From(this);
            notificationManager?.Notify(NotificationId, notificationBuilder.Build());
		}
	}

	public class FireBaseException: Exception
	{
		public FireBaseException(Exception innerException): base(innerException?.Message, innerException)
		{

		}
	}
}
