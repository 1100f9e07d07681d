/*
 * Binds the Java class com/jalvolio/streaming/StreamingAnalytics for .NET, on top of
 * CppJavaBinder. The static _members table, keyed by the JNI class name, resolves each constructor
 * and method from a name-plus-signature string, so those strings must match the Java declarations
 * exactly. Arguments go into a stack-allocated JniArgumentValue array, Java object results are
 * wrapped with GetObject, and the local references created for strings are deleted in finally
 * blocks. Instance calls are non-virtual except DestroyCppObject, which is dispatched virtually
 * and can also be entered from Java through a registered callback.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace JalvoLio.Streaming {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']"
	[global::Android.Runtime.Register ("com/jalvolio/streaming/StreamingAnalytics", DoNotGenerateAcw=true)]
	public sealed partial class StreamingAnalytics : global::JalvoLio.Utils.Cpp.CppJavaBinder, global::JalvoLio.Streaming.IStreamingAnalytics {

		/// <summary>
		/// This is the handle of the Java class object held by _members, and the new modifier hides
		/// the class_ref of the base binder.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lookups made through this instance resolve against this Java class rather than
		/// CppJavaBinder's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and the managed type of this
		/// binding, and both are taken from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one, and transfer says whether the
		/// wrapper takes over the given reference.
		/// </summary>
		protected StreamingAnalytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once per type, and each InstanceMethods call below looks up its method ID
		/// through this table by its exact name-and-signature string.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/jalvolio/streaming/StreamingAnalytics", typeof (StreamingAnalytics));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/constructor[@name='StreamingAnalytics' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe StreamingAnalytics () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor ran with IntPtr.Zero, so a nonzero Handle means a Java object
			// is already attached, and creating a second one must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance allocates the Java object and FinishCreateInstance runs its
			// constructor on this object's handle, so SetHandle has to come between them.
			// TransferLocalRef lets the wrapper take ownership of the returned local reference.
			JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/constructor[@name='StreamingAnalytics' and count(parameter)=1 and parameter[1][@type='com.jalvolio.streaming.StreamingConfiguration']]"
		[Register (".ctor", "(Lcom/jalvolio/streaming/StreamingConfiguration;)V", "")]
		unsafe StreamingAnalytics (global::JalvoLio.Streaming.StreamingConfiguration p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null configuration is sent as a null Java reference; otherwise the cast to
				// Java.Lang.Object supplies its JNI handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lcom/jalvolio/streaming/StreamingConfiguration;)V", GetType (), __args);
				SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/jalvolio/streaming/StreamingConfiguration;)V", this, __args);
			} finally {
				// Keeps p0 reachable until the Java constructor returns, so a collection during
				// the call cannot release its handle.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='getConfiguration' and count(parameter)=0]"
		unsafe global::JalvoLio.Streaming.StreamingConfiguration ConfigurationNative {
			[Register ("getConfiguration", "()Lcom/jalvolio/streaming/StreamingConfiguration;", "")]
			get {
				// The Java method returns a local reference, and GetObject with TransferLocalRef
				// takes it over and returns a managed wrapper, or null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::JalvoLio.Streaming.StreamingConfiguration> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getConfiguration.()Lcom/jalvolio/streaming/StreamingConfiguration;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='getExtendedAnalytics' and count(parameter)=0]"
		unsafe global::JalvoLio.Streaming.ExtendedAnalytics ExtendedAnalyticsNative {
			// The JNI signature names the Java type StreamingExtendedAnalytics while the managed
			// wrapper is ExtendedAnalytics; only the Java name may appear in the string.
			[Register ("getExtendedAnalytics", "()Lcom/jalvolio/streaming/StreamingExtendedAnalytics;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::JalvoLio.Streaming.ExtendedAnalytics> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getExtendedAnalytics.()Lcom/jalvolio/streaming/StreamingExtendedAnalytics;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='getPlaybackSessionId' and count(parameter)=0]"
		unsafe string PlaybackSessionIdNative {
			[Register ("getPlaybackSessionId", "()Ljava/lang/String;", "")]
			get {
				// GetString copies the Java string into a .NET string, and TransferLocalRef makes
				// it release the local reference afterwards.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPlaybackSessionId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='addListener' and count(parameter)=1 and parameter[1][@type='com.jalvolio.streaming.StreamingListener']]"
		[Register ("addListener", "(Lcom/jalvolio/streaming/StreamingListener;)V", "")]
		internal unsafe void AddListenerNative (global::JalvoLio.Streaming.IStreamingListener p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast requires the listener to derive from Java.Lang.Object; any other
				// IStreamingListener throws InvalidCastException here before Java is called.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("addListener.(Lcom/jalvolio/streaming/StreamingListener;)V", this, __args);
			} finally {
				// Holds the listener wrapper alive until addListener has returned.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Holds the Java-to-managed callback delegate, which is created on first request and
		/// reused afterwards.
		/// </summary>
		static Delegate cb_destroyCppObject;
#pragma warning disable 0169
		/// <summary>
		/// This method is named as the connector in the Register attribute on DestroyCppObject, so
		/// the runtime calls it to obtain the callback for destroyCppObject.
		/// </summary>
		static Delegate GetDestroyCppObjectHandler ()
		{
			if (cb_destroyCppObject == null)
				cb_destroyCppObject = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DestroyCppObject);
			return cb_destroyCppObject;
		}

		static void n_DestroyCppObject (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference in native__this belongs to the calling
			// Java frame; the lookup only finds the managed peer of that object.
			global::JalvoLio.Streaming.StreamingAnalytics __this = global::Java.Lang.Object.GetObject<global::JalvoLio.Streaming.StreamingAnalytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual managed method, which forwards back to Java through
			// DestroyCppObject below.
			__this.DestroyCppObject ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='destroyCppObject' and count(parameter)=0]"
		[Register ("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
		protected override unsafe void DestroyCppObject ()
		{
			// Unlike the other calls in this class, this one is dispatched virtually, so the most
			// derived Java destroyCppObject runs.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("destroyCppObject.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='createPlaybackSession' and count(parameter)=0]"
		[Register ("createPlaybackSession", "()V", "")]
		unsafe void CreatePlaybackSessionNative ()
		{
			// The non-virtual call reaches exactly the Java method declared on StreamingAnalytics,
			// and null means no arguments.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("createPlaybackSession.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='loopPlaybackSession' and count(parameter)=0]"
		[Register ("loopPlaybackSession", "()V", "")]
		unsafe void LoopPlaybackSessionNative ()
		{
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("loopPlaybackSession.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='notifyBufferStart' and count(parameter)=0]"
		[Register ("notifyBufferStart", "()V", "")]
		unsafe void NotifyBufferStartNative ()
		{
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("notifyBufferStart.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='notifyBufferStop' and count(parameter)=0]"
		[Register ("notifyBufferStop", "()V", "")]
		unsafe void NotifyBufferStopNative ()
		{
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("notifyBufferStop.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='notifyChangePlaybackRate' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("notifyChangePlaybackRate", "(F)V", "")]
		unsafe void NotifyChangePlaybackRateNative (float p0)
		{
			// One stack slot carries the float as a JNI F value, and it lives only for this call,
			// so it needs no cleanup.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("notifyChangePlaybackRate.(F)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='notifyEnd' and count(parameter)=0]"
		[Register ("notifyEnd", "()V", "")]
		unsafe void NotifyEndNative ()
		{
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("notifyEnd.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='notifyPause' and count(parameter)=0]"
		[Register ("notifyPause", "()V", "")]
		unsafe void NotifyPauseNative ()
		{
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("notifyPause.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='notifyPlay' and count(parameter)=0]"
		[Register ("notifyPlay", "()V", "")]
		unsafe void NotifyPlayNative ()
		{
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("notifyPlay.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='notifySeekStart' and count(parameter)=0]"
		[Register ("notifySeekStart", "()V", "")]
		unsafe void NotifySeekStartNative ()
		{
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("notifySeekStart.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='removeListener' and count(parameter)=1 and parameter[1][@type='com.jalvolio.streaming.StreamingListener']]"
		[Register ("removeListener", "(Lcom/jalvolio/streaming/StreamingListener;)V", "")]
		internal unsafe void RemoveListenerNative (global::JalvoLio.Streaming.IStreamingListener p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Mirrors AddListenerNative: a null listener goes to Java as a null reference, and
				// KeepAlive below holds the wrapper until the call returns.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("removeListener.(Lcom/jalvolio/streaming/StreamingListener;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='setDvrWindowLength' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setDvrWindowLength", "(J)V", "")]
		unsafe void SetDvrWindowLengthNative (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The Java parameter is a long (J), but the public SetDvrWindowLength passes an int,
			// so the values sent stay within int range.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDvrWindowLength.(J)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='setImplementationId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setImplementationId", "(Ljava/lang/String;)V", "")]
		unsafe void SetImplementationIdNative (string p0)
		{
			// NewString creates a Java string local reference that this method owns. The finally
			// block deletes it even if Java throws, so repeated calls do not fill the local
			// reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setImplementationId.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='setMediaPlayerName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setMediaPlayerName", "(Ljava/lang/String;)V", "")]
		unsafe void SetMediaPlayerNameNative (string p0)
		{
			// Uses the same string marshaling as SetImplementationIdNative, with the local
			// reference released in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setMediaPlayerName.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='setMediaPlayerVersion' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setMediaPlayerVersion", "(Ljava/lang/String;)V", "")]
		unsafe void SetMediaPlayerVersionNative (string p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setMediaPlayerVersion.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='setMetadata' and count(parameter)=1 and parameter[1][@type='com.jalvolio.streaming.StreamingAssetMetadata']]"
		[Register ("setMetadata", "(Lcom/jalvolio/streaming/StreamingAssetMetadata;)V", "")]
		unsafe void SetMetadataNative (global::JalvoLio.Streaming.StreamingAssetMetadata p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null metadata object is sent as a null Java reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The signature names StreamingAssetMetadata, as the Java declaration does; the
				// string has to match the Java declaration exactly.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setMetadata.(Lcom/jalvolio/streaming/StreamingAssetMetadata;)V", this, __args);
			} finally {
				// Holds the metadata wrapper alive until setMetadata has returned.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='setProjectId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setProjectId", "(Ljava/lang/String;)V", "")]
		unsafe void SetProjectIdNative (string p0)
		{
			// The local reference created here is deleted in the finally block after setProjectId
			// runs.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setProjectId.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='startFromDvrWindowOffset' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("startFromDvrWindowOffset", "(J)V", "")]
		unsafe void StartFromDvrWindowOffsetNative (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The public wrapper passes an int that is widened to the Java long (J) parameter; for
			// example, 30 arrives as 30L.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("startFromDvrWindowOffset.(J)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='startFromPosition' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("startFromPosition", "(J)V", "")]
		unsafe void StartFromPositionNative (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// As with the DVR offset, the int from StartFromPosition is widened to the Java long
			// it expects.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("startFromPosition.(J)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio.streaming']/class[@name='StreamingAnalytics']/method[@name='startFromSegment' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("startFromSegment", "(I)V", "")]
		unsafe void StartFromSegmentNative (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Unlike the offset and position calls, startFromSegment takes a Java int (I), so the
			// segment number is passed without conversion.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("startFromSegment.(I)V", this, __args);
		}
	}
}
