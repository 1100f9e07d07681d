/*
 * Exposes the public IStreamingAnalytics surface of StreamingAnalytics by forwarding each call to
 * a private member ending in Native in the same partial class, and that member makes the Java
 * call. The wrappers hold no state; the one exception is StateChangedEvent, which maps .NET
 * handlers onto Java listener adapters.
 */
using System;
using JalvoLio.Streaming;

namespace JalvoLio.Streaming
{
	public sealed partial class StreamingAnalytics : IStreamingAnalytics
	{
		/// <summary>
		/// When the argument is some other IStreamingConfiguration implementation, the as cast
		/// yields null, and the chained constructor then sends a null Java reference as the
		/// configuration.
		/// </summary>
		public StreamingAnalytics (IStreamingConfiguration streamingConfiguration)
			: this(streamingConfiguration as StreamingConfiguration)
		{
		}

		public string PlaybackSessionId {
			get {
				return PlaybackSessionIdNative;
			}
		}

		public StreamingConfiguration Configuration {
			get {
				return ConfigurationNative;
			}
		}

		public ExtendedAnalytics ExtendedAnalytics {
			get {
				return ExtendedAnalyticsNative;
			}
		}

		public event EventHandler<StateChangedEventArgs> StateChangedEvent {
			add {
				// Adding a handler that already has an adapter does nothing, so each handler is
				// registered with Java at most once.
				var adapter = StreamingListenerAdapter.GetFromHandler (value);
				if (adapter == null) {
					adapter = StreamingListenerAdapter.CreateFromHandler (this, value);
					AddListenerNative (adapter);
				}
			}
			remove {
				// A handler that was never added, or was already removed, finds no adapter and
				// leaves the Java side untouched.
				var adapter = StreamingListenerAdapter.GetFromHandler(value);
				if (adapter != null) {
					StreamingListenerAdapter.RemoveHandler (value);
					RemoveListenerNative (adapter);
				}
			}
		}

		public void CreatePlaybackSession ()
		{
			CreatePlaybackSessionNative ();
		}

		public void LoopPlaybackSession ()
		{
			LoopPlaybackSessionNative ();
		}

		public void NotifyBufferStart ()
		{
			NotifyBufferStartNative ();
		}

		public void NotifyBufferStop ()
		{
			NotifyBufferStopNative ();
		}

		public void NotifyChangePlaybackRate (float newRate)
		{
			NotifyChangePlaybackRateNative (newRate);
		}

		public void NotifyEnd ()
		{
			NotifyEndNative ();
		}

		public void NotifyPause ()
		{
			NotifyPauseNative ();
		}

		public void NotifyPlay ()
		{
			NotifyPlayNative ();
		}

		public void NotifySeekStart ()
		{
			NotifySeekStartNative ();
		}

		/// <summary>
		/// The int is widened to long by the call below to match the Java (J) parameter.
		/// </summary>
		public void SetDvrWindowLength (int newDVRWindowLength)
		{
			SetDvrWindowLengthNative (newDVRWindowLength);
		}

		public void SetImplementationId (string implementationId)
		{
			SetImplementationIdNative (implementationId);
		}

		public void SetMediaPlayerName (string mediaPlayerName)
		{
			SetMediaPlayerNameNative (mediaPlayerName);
		}

		public void SetMediaPlayerVersion (string mediaPlayerVersion)
		{
			SetMediaPlayerVersionNative (mediaPlayerVersion);
		}

		public void SetMetadata (StreamingAssetMetadata metadata)
		{
			SetMetadataNative (metadata);
		}

		public void SetProjectId (string projectId)
		{
			SetProjectIdNative (projectId);
		}

		public void StartFromDvrWindowOffset (int newDVRWindowOffset)
		{
			StartFromDvrWindowOffsetNative (newDVRWindowOffset);
		}

		public void StartFromPosition (int position)
		{
			StartFromPositionNative (position);
		}

		public void StartFromSegment (int segmentNumber)
		{
			StartFromSegmentNative (segmentNumber);
		}
	}
}
