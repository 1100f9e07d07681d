using System;
using Android.Runtime;

namespace JalvoLio
{
	/// <summary>
	/// Holds the handler strongly so the delegate stays alive until the result is delivered.
	/// </summary>
	sealed class PublisherUniqueDeviceIdDelegateAdapter: Java.Lang.Object, global::JalvoLio.IPublisherUniqueDeviceIdListener {
		readonly Action<string, string> _handler;

		PublisherUniqueDeviceIdDelegateAdapter (Action<string, string> handler)
		{
			_handler = handler;
		}

		public static PublisherUniqueDeviceIdDelegateAdapter CreateFromHandler (Action<string, string> handler) =>
			new PublisherUniqueDeviceIdDelegateAdapter (handler);

		public void OnPublisherUniqueDeviceIdAvailable (string deviceId, string publisherId)
		{
			_handler?.Invoke (deviceId, publisherId);
		}
	}
}
