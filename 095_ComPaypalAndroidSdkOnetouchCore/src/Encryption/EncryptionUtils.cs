/*
 * Exposes static Java helpers for hex conversion, random bytes and certificate parsing to .NET by
 * calling them through JNI. class_ref resolves and caches the Java class handle, and each method
 * looks up and caches its own static method ID on first use before it turns arguments into Java
 * objects and converts the Java result back. Java local references made for arguments are released
 * after the call. Results are taken with TransferLocalRef, so the conversion owns and frees the
 * returned reference. The public constructor creates a new Java instance, while the protected one
 * wraps a reference that already exists.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Lang;

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Encryption
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='EncryptionUtils']"
	[global::Android.Runtime.Register("com/paypal/android/sdk/onetouch/core/encryption/EncryptionUtils", DoNotGenerateAcw=true)]
	public class EncryptionUtils : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached JNI class handle, filled on first use through class_ref and shared by the
		/// constructor and every static method of the class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/encryption/EncryptionUtils", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
		/// binds, which lets the runtime tell this exact type apart from managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EncryptionUtils); }
		}

		protected EncryptionUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr ctor_0;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='EncryptionUtils']/constructor[@name='EncryptionUtils' and count(parameter)=0]"
		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public EncryptionUtils() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer already exists, so no second Java instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs a Java instance of its own registered Java type, so
				// creation goes by the runtime type rather than by the cached constructor ID of
				// this class.
				if (GetType () != typeof (EncryptionUtils)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The no-argument constructor ID is looked up once and reused for every later
				// instance.
				if (ctor_0 == IntPtr.Zero)
					ctor_0 = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, ctor_0),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, ctor_0);
			} finally {
			}
		}

		static IntPtr byteArrayToHexString_arrayB_ID;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='EncryptionUtils']/method[@name='byteArrayToHexString' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("byteArrayToHexString", "([B)Ljava/lang/String;", "")]
		public unsafe static string ByteArrayToHexString (byte[] array)
		{
			// The static method ID is resolved once, and later calls skip the lookup.
			if (byteArrayToHexString_arrayB_ID == IntPtr.Zero)
				byteArrayToHexString_arrayB_ID = JNIEnv.GetStaticMethodID (class_ref, "byteArrayToHexString", "([B)Ljava/lang/String;");

			// The managed bytes are copied into a new Java byte[] local reference for the call.
			IntPtr native_array = JNIEnv.NewArray (array);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_array);
			var __rsval = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, byteArrayToHexString_arrayB_ID, __args), JniHandleOwnership.TransferLocalRef);
			// After the call the Java array is copied back into the caller's array, so any change
			// the Java side made shows up in managed code. The local reference is then released.
			if (array != null) {
				JNIEnv.CopyArray (native_array, array);
				JNIEnv.DeleteLocalRef (native_array);
			}
			// Keeps the array reachable until the native call and the copy-back have finished.
			GC.KeepAlive (array);
			return __rsval;
		}

		static IntPtr generateRandomData_I_ID;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='EncryptionUtils']/method[@name='generateRandomData' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("generateRandomData", "(I)[B", "")]
		public unsafe static byte[] GenerateRandomData (int size)
		{
			if (generateRandomData_I_ID == IntPtr.Zero)
				generateRandomData_I_ID = JNIEnv.GetStaticMethodID (class_ref, "generateRandomData", "(I)[B");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (size);
			// The returned Java byte[] is converted to a managed array, and TransferLocalRef lets
			// that conversion release the returned local reference.
			return (byte[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, generateRandomData_I_ID, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		static IntPtr getX509CertificateFromBase64String_Ljava_lang_String_ID;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='EncryptionUtils']/method[@name='getX509CertificateFromBase64String' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getX509CertificateFromBase64String", "(Ljava/lang/String;)Ljava/security/cert/X509Certificate;", "")]
		public unsafe static global::Java.Security.Cert.X509Certificate GetX509CertificateFromBase64String (string certificateBase64)
		{
			if (getX509CertificateFromBase64String_Ljava_lang_String_ID == IntPtr.Zero)
				getX509CertificateFromBase64String_Ljava_lang_String_ID = JNIEnv.GetStaticMethodID (class_ref, "getX509CertificateFromBase64String", "(Ljava/lang/String;)Ljava/security/cert/X509Certificate;");
			// The managed string becomes a Java string local reference, which the finally block
			// deletes even when the Java call throws.
			IntPtr native_certificateBase64 = JNIEnv.NewString (certificateBase64);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_certificateBase64);
				// GetObject wraps the returned reference as a managed X509Certificate and takes
				// over ownership of the local reference.
				global::Java.Security.Cert.X509Certificate __ret = global::Java.Lang.Object.GetObject<global::Java.Security.Cert.X509Certificate> (JNIEnv.CallStaticObjectMethod  (class_ref, getX509CertificateFromBase64String_Ljava_lang_String_ID, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_certificateBase64);
			}
		}

		static IntPtr hexStringToByteArray_Ljava_lang_String_ID;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.paypal.android.sdk.onetouch.core.encryption']/class[@name='EncryptionUtils']/method[@name='hexStringToByteArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("hexStringToByteArray", "(Ljava/lang/String;)[B", "")]
		public unsafe static byte[] HexStringToByteArray (string s)
		{
			if (hexStringToByteArray_Ljava_lang_String_ID == IntPtr.Zero)
				hexStringToByteArray_Ljava_lang_String_ID = JNIEnv.GetStaticMethodID (class_ref, "hexStringToByteArray", "(Ljava/lang/String;)[B");
			// Follows the same pattern as the certificate method: a temporary Java string argument
			// that is freed in finally, and a byte[] result that is converted into managed memory.
			IntPtr native_s = JNIEnv.NewString (s);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_s);
				byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, hexStringToByteArray_Ljava_lang_String_ID, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_s);
			}
		}
	}
}
