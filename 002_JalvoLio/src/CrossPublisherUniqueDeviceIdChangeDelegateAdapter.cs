/*
 * Bridges a Java listener interface to a .NET EventHandler: each adapter wraps one handler plus
 * the sender to report, and a static registry keeps adapters so the same handler can later be
 * found and removed. CreateFromHandler builds and registers an adapter; GetFromHandler and
 * RemoveHandler scan the registry for a weak reference whose target equals the given handler. The
 * Java callback raises that handler with the stored sender and fresh event args.
 */
using System;
using System.Collections.Concurrent;
using Android.Runtime;

namespace JalvoLio
{
	sealed class CrossPublisherUniqueDeviceIdChangeDelegateAdapter : Java.Lang.Object, ICrossPublisherUniqueDeviceIdChangeListener {
		readonly object _sender;
		readonly WeakReference<EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs>> _handlerRef;
		readonly EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs> _handler;

		public WeakReference<EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs>> HandlerRef {
			get { return _handlerRef; }
		}

		CrossPublisherUniqueDeviceIdChangeDelegateAdapter (object sender, EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs> handler)
		{
			_sender = sender;
			_handler = handler;
			_handlerRef = new WeakReference<EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs>> (handler);
		}

		/// <summary>
		/// Keys are each adapter's own WeakReference, which compares by reference, so finding an
		/// adapter by handler needs a full scan.
		/// </summary>
		static readonly ConcurrentDictionary<WeakReference<EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs>>, CrossPublisherUniqueDeviceIdChangeDelegateAdapter> registry = new ConcurrentDictionary<WeakReference<EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs>>, CrossPublisherUniqueDeviceIdChangeDelegateAdapter> ();

		public static CrossPublisherUniqueDeviceIdChangeDelegateAdapter GetFromHandler (EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs> handler)
		{
			CrossPublisherUniqueDeviceIdChangeDelegateAdapter item = null;
			foreach (var kvp in registry) {
				// Delegate equality compares target and method, so an equal delegate created
				// separately still matches; only one match is returned.
				if (kvp.Key.TryGetTarget (out var h) && h == handler) {
					item = kvp.Value;
					break;
				}
			}
			return item;
		}

		public static CrossPublisherUniqueDeviceIdChangeDelegateAdapter CreateFromHandler (object sender, EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs> handler)
		{
			var item = new CrossPublisherUniqueDeviceIdChangeDelegateAdapter (sender, handler);
			registry.TryAdd (item.HandlerRef, item);
			return item;
		}

		public static void RemoveHandler (EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs> handler)
		{
			var item = GetFromHandler (handler);
			if (item == null)
				return;
			registry.TryRemove (item.HandlerRef, out _);
		}

		public void OnCrossPublisherUniqueDeviceIdChanged (string crosspublisherId)
		{
			_handler?.Invoke (_sender, new CrossPublisherUniqueDeviceIdChangedEventArgs (crosspublisherId));
		}
	}
}
