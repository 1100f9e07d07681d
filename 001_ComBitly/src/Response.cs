/*
 * Exposes five getters of the Java Response object as managed properties, each read by invoking
 * the matching Java method through JNI and converting its result. Each getter also has a reverse
 * path: a lazily cached delegate gives Java a native entry point, and its n_ method finds the
 * managed wrapper for the Java instance and returns the managed property value. Through that path,
 * a managed subclass that overrides a property also answers callers on the Java side. Every call
 * goes through the static _members table, which binds the Java class name to this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Bitly {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.bitly']/class[@name='Response']"
	[global::Android.Runtime.Register ("com/bitly/Response", DoNotGenerateAcw=true)]
	public class Response : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI handle of the Java class, resolved through _members, so it is available
		/// once _members has been initialized.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Shared by class_ref and every property; pairs the JNI name com/bitly/Response with the
		/// managed type, and method lookups through it are keyed by the name-plus-signature strings
		/// used below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/bitly/Response", typeof (Response));

		/// <summary>
		/// Used when wrapping an existing Java object; transfer tells the base class whether this
		/// wrapper takes ownership of javaReference.
		/// </summary>
		protected Response (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the delegate between requests; GetGetApplinkHandler is named in the Register
		/// attribute on Applink, which is how the runtime locates it.
		/// </summary>
		static Delegate cb_getApplink;
#pragma warning disable 0169
		static Delegate GetGetApplinkHandler ()
		{
			// Built on the first request only; later requests return the same cached delegate.
			if (cb_getApplink == null)
				cb_getApplink = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApplink);
			return cb_getApplink;
		}

		static IntPtr n_GetApplink (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller, so the wrapper must
			// not release that reference.
			global::Com.Bitly.Response __this = global::Java.Lang.Object.GetObject<global::Com.Bitly.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is converted into a new Java string, and that handle is returned
			// to the Java caller.
			return JNIEnv.NewString (__this.Applink);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.bitly']/class[@name='Response']/method[@name='getApplink' and count(parameter)=0]"
		public virtual unsafe string Applink {
			// Binds this getter to Java getApplink with signature ()Ljava/lang/String;, meaning no
			// arguments and a String result, and names the handler factory above.
			[Register ("getApplink", "()Ljava/lang/String;", "GetGetApplinkHandler")]
			get {
				const string __id = "getApplink.()Ljava/lang/String;";
				try {
					// Calls the method virtually, so an override in a Java subclass runs; the null
					// argument list means the method takes no parameters.
					global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef makes the conversion release the returned local reference
					// after its characters are copied into a managed string.
					return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern as Applink, applied to getBitlink; GetGetBitlinkHandler is the factory
		/// named in its Register attribute.
		/// </summary>
		static Delegate cb_getBitlink;
#pragma warning disable 0169
		static Delegate GetGetBitlinkHandler ()
		{
			if (cb_getBitlink == null)
				cb_getBitlink = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBitlink);
			return cb_getBitlink;
		}

		static IntPtr n_GetBitlink (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Bitly.Response __this = global::Java.Lang.Object.GetObject<global::Com.Bitly.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Bitlink);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.bitly']/class[@name='Response']/method[@name='getBitlink' and count(parameter)=0]"
		public virtual unsafe string Bitlink {
			[Register ("getBitlink", "()Ljava/lang/String;", "GetGetBitlinkHandler")]
			get {
				const string __id = "getBitlink.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getStatusCode;
#pragma warning disable 0169
		static Delegate GetGetStatusCodeHandler ()
		{
			if (cb_getStatusCode == null)
				cb_getStatusCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStatusCode);
			return cb_getStatusCode;
		}

		static int n_GetStatusCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Bitly.Response __this = global::Java.Lang.Object.GetObject<global::Com.Bitly.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int goes back to Java as is, with no Java object to create, unlike the string
			// getters.
			return __this.StatusCode;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.bitly']/class[@name='Response']/method[@name='getStatusCode' and count(parameter)=0]"
		public virtual unsafe int StatusCode {
			[Register ("getStatusCode", "()I", "GetGetStatusCodeHandler")]
			get {
				const string __id = "getStatusCode.()I";
				try {
					// The primitive comes back by value, so there is no JNI reference to release.
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getStatusText;
#pragma warning disable 0169
		static Delegate GetGetStatusTextHandler ()
		{
			if (cb_getStatusText == null)
				cb_getStatusText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStatusText);
			return cb_getStatusText;
		}

		static IntPtr n_GetStatusText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Bitly.Response __this = global::Java.Lang.Object.GetObject<global::Com.Bitly.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// As with Applink, a fresh Java string is created from the managed value for the
			// caller.
			return JNIEnv.NewString (__this.StatusText);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.bitly']/class[@name='Response']/method[@name='getStatusText' and count(parameter)=0]"
		public virtual unsafe string StatusText {
			[Register ("getStatusText", "()Ljava/lang/String;", "GetGetStatusTextHandler")]
			get {
				const string __id = "getStatusText.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getUrl;
#pragma warning disable 0169
		static Delegate GetGetUrlHandler ()
		{
			if (cb_getUrl == null)
				cb_getUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUrl);
			return cb_getUrl;
		}

		static IntPtr n_GetUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Bitly.Response __this = global::Java.Lang.Object.GetObject<global::Com.Bitly.Response> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Url);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.bitly']/class[@name='Response']/method[@name='getUrl' and count(parameter)=0]"
		public virtual unsafe string Url {
			// Binds to Java getUrl with the same no-argument String signature as the other string
			// getters.
			[Register ("getUrl", "()Ljava/lang/String;", "GetGetUrlHandler")]
			get {
				const string __id = "getUrl.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Releases the local reference once the URL text has been copied into the
					// managed string.
					return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
