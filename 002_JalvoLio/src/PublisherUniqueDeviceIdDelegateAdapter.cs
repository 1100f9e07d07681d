using System;
using Android.Runtime;

namespace JalvoLio
{
	/// <summary>
	/// Holds the handler weakly: the adapter never keeps the delegate alive, and once it is
	/// collected, results are silently dropped.
	/// </summary>
	sealed class PublisherUniqueDeviceIdDelegateAdapter: Java.Lang.Object, global::JalvoLio.IPublisherUniqueDeviceIdListener {
		readonly WeakReference<Action<string, string>> _handlerRef;

		PublisherUniqueDeviceIdDelegateAdapter (Action<string, string> handler)
		{
			_handlerRef = new WeakReference<Action<string, string>> (handler);
		}

		public static PublisherUniqueDeviceIdDelegateAdapter CreateFromHandler (Action<string, string> handler) =>
			new PublisherUniqueDeviceIdDelegateAdapter (handler);

		public void OnPublisherUniqueDeviceIdAvailable (string deviceId, string publisherId)
		{
			if (_handlerRef != null && _handlerRef.TryGetTarget (out var handler) && handler != null)
				handler (deviceId, publisherId);
		}
	}
}
