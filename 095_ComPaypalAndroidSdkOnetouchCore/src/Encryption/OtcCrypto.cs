/*
 * Wraps a Java object that offers three byte-array operations, decryptAESCTRData, encryptRSAData
 * and generateRandom256BitKey, and lets managed subclasses override each of them. Each operation
 * has three parts: a public virtual method for calls from managed code into Java, a static n_
 * callback for calls from Java into managed code, and a Get...Handler connector. The connector is
 * named in the Register attribute and builds and caches the delegate the runtime binds to the Java
 * native method. When Java invokes an overridden method, the n_ callback wraps the Java this and
 * the arguments, calls the managed virtual method and returns a new Java array. Calls from managed
 * code choose virtual or nonvirtual Java dispatch by comparing the runtime type with
 * ThresholdType.
 */
using System;
using Android.Runtime;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Encryption
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='OtcCrypto']"
	[global::Android.Runtime.Register("com/paypal/android/sdk/onetouch/core/encryption/OtcCrypto", DoNotGenerateAcw=true)]
	public class OtcCrypto : global::Java.Lang.Object
	{
		/// <summary>
		/// Java class handle cached on first lookup. It is also the class that instance method IDs
		/// are resolved against.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/encryption/OtcCrypto", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass is the Java class that the nonvirtual calls below target when a managed
		/// subclass is calling into this type's own Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (OtcCrypto); }
		}

		protected OtcCrypto (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr ctor_0;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='OtcCrypto']/constructor[@name='OtcCrypto' and count(parameter)=0]"
		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public OtcCrypto() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer already exists, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A subclass is created through its own registered Java type so that its overrides
				// are reachable from Java.
				if (GetType () != typeof (OtcCrypto)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (ctor_0 == IntPtr.Zero)
					ctor_0 = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, ctor_0),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, ctor_0);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the decryptAESCTRData native callback. It is built on the first request and
		/// then reused, so the runtime binds one stable delegate.
		/// </summary>
		static Delegate cb_decryptAESCTRData_arrayBarrayB;
#pragma warning disable 0169
		static Delegate GetDecryptAESCTRData_arrayBarrayBHandler ()
		{
			if (cb_decryptAESCTRData_arrayBarrayB == null)
				cb_decryptAESCTRData_arrayBarrayB = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DecryptAESCTRData_arrayBarrayB);
			return cb_decryptAESCTRData_arrayBarrayB;
		}

		static IntPtr n_DecryptAESCTRData_arrayBarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_cipherData, IntPtr native_key)
		{
			// DoNotTransfer is used because these references arrive from Java as arguments that
			// the Java caller still owns.
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Encryption.OtcCrypto __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Encryption.OtcCrypto> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] cipherData = (byte[]) JNIEnv.GetArray (native_cipherData, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[] key = (byte[]) JNIEnv.GetArray (native_key, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The managed override runs here. Its result becomes a fresh Java array, which is
			// returned to Java.
			var __ret = JNIEnv.NewArray (__this.DecryptAESCTRData (cipherData, key));
			// Writes any changes the managed override made to the argument arrays back into the
			// Java arrays the caller passed, so Java sees the same in-place edits it would see
			// from a Java implementation.
			if (cipherData != null)
				JNIEnv.CopyArray (cipherData, native_cipherData);
			if (key != null)
				JNIEnv.CopyArray (key, native_key);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_decryptAESCTRData_arrayBarrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='OtcCrypto']/method[@name='decryptAESCTRData' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[Register ("decryptAESCTRData", "([B[B)[B", "GetDecryptAESCTRData_arrayBarrayBHandler")]
		public virtual unsafe byte[] DecryptAESCTRData (byte[] cipherData, byte[] key)
		{
			// The instance method ID is resolved once against class_ref and reused by the
			// virtual-dispatch branch.
			if (id_decryptAESCTRData_arrayBarrayB == IntPtr.Zero)
				id_decryptAESCTRData_arrayBarrayB = JNIEnv.GetMethodID (class_ref, "decryptAESCTRData", "([B[B)[B");

			// Both arrays are copied into new Java local references. After the call they are
			// copied back and released only when the matching managed array is non-null.
			IntPtr native_cipherData = JNIEnv.NewArray (cipherData);
			IntPtr native_key = JNIEnv.NewArray (key);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_cipherData);
			__args [1] = new JValue (native_key);
			byte[] __rsval;
			// Example: a subclass that overrides DecryptAESCTRData and calls base has a GetType()
			// that is not OtcCrypto. The nonvirtual call then runs Java's own decryptAESCTRData. A
			// virtual call would dispatch back into the override through the n_ callback and
			// recurse.
			if (GetType () == ThresholdType)
				__rsval = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_decryptAESCTRData_arrayBarrayB, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				__rsval = (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decryptAESCTRData", "([B[B)[B"), __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			if (cipherData != null) {
				JNIEnv.CopyArray (native_cipherData, cipherData);
				JNIEnv.DeleteLocalRef (native_cipherData);
			}
			if (key != null) {
				JNIEnv.CopyArray (native_key, key);
				JNIEnv.DeleteLocalRef (native_key);
			}
			// Keeps both managed arrays alive until the Java call and the copy-back no longer need
			// them.
			GC.KeepAlive (cipherData);
			GC.KeepAlive (key);
			return __rsval;
		}

		static Delegate cb_encryptRSAData_arrayBLjava_security_cert_Certificate_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the encryptRSAData callback delegate once and returns the cached one on later
		/// requests.
		/// </summary>
		static Delegate GetEncryptRSAData_arrayBLjava_security_cert_Certificate_Handler ()
		{
			if (cb_encryptRSAData_arrayBLjava_security_cert_Certificate_ == null)
				cb_encryptRSAData_arrayBLjava_security_cert_Certificate_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_EncryptRSAData_arrayBLjava_security_cert_Certificate_);
			return cb_encryptRSAData_arrayBLjava_security_cert_Certificate_;
		}

		static IntPtr n_EncryptRSAData_arrayBLjava_security_cert_Certificate_ (IntPtr jnienv, IntPtr native__this, IntPtr native_plainData, IntPtr native_certificate)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Encryption.OtcCrypto __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Encryption.OtcCrypto> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			byte[] plainData = (byte[]) JNIEnv.GetArray (native_plainData, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The certificate is wrapped as a managed Certificate peer. Unlike the byte array it
			// is an object reference, so nothing is copied back for it.
			global::Java.Security.Cert.Certificate certificate = global::Java.Lang.Object.GetObject<global::Java.Security.Cert.Certificate> (native_certificate, JniHandleOwnership.DoNotTransfer);
			var __ret = JNIEnv.NewArray (__this.EncryptRSAData (plainData, certificate));
			if (plainData != null)
				JNIEnv.CopyArray (plainData, native_plainData);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_encryptRSAData_arrayBLjava_security_cert_Certificate_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='OtcCrypto']/method[@name='encryptRSAData' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='java.security.cert.Certificate']]"
		[Register ("encryptRSAData", "([BLjava/security/cert/Certificate;)[B", "GetEncryptRSAData_arrayBLjava_security_cert_Certificate_Handler")]
		public virtual unsafe byte[] EncryptRSAData (byte[] plainData, global::Java.Security.Cert.Certificate certificate)
		{
			if (id_encryptRSAData_arrayBLjava_security_cert_Certificate_ == IntPtr.Zero)
				id_encryptRSAData_arrayBLjava_security_cert_Certificate_ = JNIEnv.GetMethodID (class_ref, "encryptRSAData", "([BLjava/security/cert/Certificate;)[B");

			IntPtr native_plainData = JNIEnv.NewArray (plainData);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_plainData);
			// The certificate is passed through its existing Java reference, so no local reference
			// is created or freed for it.
			__args [1] = new JValue (certificate);
			byte[] __rsval;
			// The dispatch choice works as in DecryptAESCTRData: the exact type uses a virtual
			// call, and subclasses call Java's implementation nonvirtually to avoid looping back
			// into their override.
			if (GetType () == ThresholdType)
				__rsval = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_encryptRSAData_arrayBLjava_security_cert_Certificate_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				__rsval = (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "encryptRSAData", "([BLjava/security/cert/Certificate;)[B"), __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			// Only the byte array needs a copy-back and release, because it is the only argument
			// turned into a new Java local reference.
			if (plainData != null) {
				JNIEnv.CopyArray (native_plainData, plainData);
				JNIEnv.DeleteLocalRef (native_plainData);
			}
			// Keeps both arguments alive until the Java call has finished using their references.
			GC.KeepAlive (plainData);
			GC.KeepAlive (certificate);
			return __rsval;
		}

		static Delegate cb_generateRandom256BitKey;
#pragma warning disable 0169
		static Delegate GetGenerateRandom256BitKeyHandler ()
		{
			if (cb_generateRandom256BitKey == null)
				cb_generateRandom256BitKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GenerateRandom256BitKey);
			return cb_generateRandom256BitKey;
		}

		/// <summary>
		/// With no arguments, the callback only wraps the Java this, calls the managed
		/// GenerateRandom256BitKey and returns its bytes as a new Java array.
		/// </summary>
		static IntPtr n_GenerateRandom256BitKey (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Paypal.Android.Sdk.Onetouch.Core.Encryption.OtcCrypto __this = global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Encryption.OtcCrypto> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GenerateRandom256BitKey ());
		}
#pragma warning restore 0169

		static IntPtr id_generateRandom256BitKey;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='OtcCrypto']/method[@name='generateRandom256BitKey' and count(parameter)=0]"
		[Register ("generateRandom256BitKey", "()[B", "GetGenerateRandom256BitKeyHandler")]
		public virtual unsafe byte[] GenerateRandom256BitKey ()
		{
			if (id_generateRandom256BitKey == IntPtr.Zero)
				id_generateRandom256BitKey = JNIEnv.GetMethodID (class_ref, "generateRandom256BitKey", "()[B");
			// Uses the same virtual or nonvirtual choice as the other methods, with no arguments
			// to convert and nothing to copy back.
			if (GetType () == ThresholdType)
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod  (Handle, id_generateRandom256BitKey), JniHandleOwnership.TransferLocalRef, typeof (byte));
			else
				return (byte[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "generateRandom256BitKey", "()[B")), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
	}
}
