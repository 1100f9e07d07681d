using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.Runtime;

namespace JalvoLio.Streaming
{
	/// <summary>
	/// Registered adapters stay reachable through the static registry until they are removed.
	/// </summary>
	sealed class StreamingListenerAdapter : Java.Lang.Object, IStreamingListener {
		readonly object _sender;
		readonly WeakReference<EventHandler<StateChangedEventArgs>> _handlerRef;

		public WeakReference<EventHandler<StateChangedEventArgs>> HandlerRef {
			get { return _handlerRef; }
		}

		StreamingListenerAdapter (object sender, EventHandler<StateChangedEventArgs> handler)
		{
			_sender = sender;
			_handlerRef = new WeakReference<EventHandler<StateChangedEventArgs>> (handler);
		}

		/// <summary>
		/// Keys are WeakReference instances compared by reference, so lookups by handler must scan
		/// and compare targets.
		/// </summary>
		static readonly ConcurrentDictionary<WeakReference<EventHandler<StateChangedEventArgs>>, StreamingListenerAdapter> registry = new ConcurrentDictionary<WeakReference<EventHandler<StateChangedEventArgs>>, StreamingListenerAdapter> ();

		public static StreamingListenerAdapter GetFromHandler (EventHandler<StateChangedEventArgs> handler)
		{
			StreamingListenerAdapter item = null;
			foreach (var kvp in registry) {
				// Uses delegate equality, so an equal but distinct delegate also matches; the
				// first match wins.
				if (kvp.Key.TryGetTarget (out var h) && h == handler) {
					item = kvp.Value;
					break;
				}
			}
			return item;
		}

		/// <summary>
		/// Each call makes a new WeakReference key, so the add always succeeds and registering one
		/// handler twice gives two entries.
		/// </summary>
		public static StreamingListenerAdapter CreateFromHandler (object sender, EventHandler<StateChangedEventArgs> handler)
		{
			var item = new StreamingListenerAdapter (sender, handler);
			registry.TryAdd (item.HandlerRef, item);
			return item;
		}

		public static void RemoveHandler (EventHandler<StateChangedEventArgs> handler)
		{
			var item = GetFromHandler (handler);
			// Unknown or already collected handlers are ignored.
			if (item == null)
				return;
			registry.TryRemove (item.HandlerRef, out _);
		}

		public void OnStateChanged (int oldState, int newState, IDictionary<string, string> eventLabels, int time)
		{
			if (_handlerRef != null && _handlerRef.TryGetTarget (out var handler) && handler != null)
				handler (_sender, new StateChangedEventArgs (oldState, newState, eventLabels, time));
		}
	}
}
