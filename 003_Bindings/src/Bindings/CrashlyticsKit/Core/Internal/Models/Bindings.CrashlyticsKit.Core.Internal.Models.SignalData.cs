/*
 * Binds a Java signal object to C#, exposing its two string fields and its long faultAddress field
 * as properties that read and write the Java instance behind Handle through JNI. The Java class
 * and each field ID are looked up on first use and cached in statics. String values cross the
 * boundary as temporary local references, which are released once the field has been read or set.
 * The public constructor builds the Java object from two strings and a long, with a separate path
 * for managed subclasses.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Bindings.CrashlyticsKit.Core.Internal.Models
{
	/// <summary>
	/// Signal data.
	/// </summary>
	[global::Android.Runtime.Register("com/crashlytics/android/core/internal/models/SignalData", DoNotGenerateAcw = true)]
	public class SignalData : global::Java.Lang.Object
	{

		static IntPtr code_jfieldId;

		[global::Android.Runtime.Register("code")]
		public string Code {
			get {
				if (code_jfieldId == IntPtr.Zero)
					code_jfieldId = JNIEnv.GetFieldID(class_ref, "code", "Ljava/lang/String;");
				// GetString turns the Java string into a C# string and, with TransferLocalRef,
				// takes over the local reference from GetObjectField.
				return JNIEnv.GetString(JNIEnv.GetObjectField(Handle, code_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code_jfieldId == IntPtr.Zero)
					code_jfieldId = JNIEnv.GetFieldID(class_ref, "code", "Ljava/lang/String;");
				// NewString makes a new Java string as a local reference; the finally block
				// deletes it because after SetField the field keeps its own reference.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, code_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr faultAddress_jfieldId;

		[global::Android.Runtime.Register("faultAddress")]
		public long FaultAddress {
			get {
				if (faultAddress_jfieldId == IntPtr.Zero)
					faultAddress_jfieldId = JNIEnv.GetFieldID(class_ref, "faultAddress", "J");
				return JNIEnv.GetLongField(Handle, faultAddress_jfieldId);
			}
			set {
				if (faultAddress_jfieldId == IntPtr.Zero)
					faultAddress_jfieldId = JNIEnv.GetFieldID(class_ref, "faultAddress", "J");
				JNIEnv.SetField(Handle, faultAddress_jfieldId, value);
			}
		}

		static IntPtr name_jfieldId;

		[global::Android.Runtime.Register("name")]
		public string Name {
			get {
				if (name_jfieldId == IntPtr.Zero)
					name_jfieldId = JNIEnv.GetFieldID(class_ref, "name", "Ljava/lang/String;");
				return JNIEnv.GetString(JNIEnv.GetObjectField(Handle, name_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (name_jfieldId == IntPtr.Zero)
					name_jfieldId = JNIEnv.GetFieldID(class_ref, "name", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, name_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/crashlytics/android/core/internal/models/SignalData", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SignalData); }
		}

		protected SignalData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_J;
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;J)V", "")]
		public unsafe SignalData (string p0, string p1, long p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Construction is skipped when a Java peer is already attached.
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are converted before the call and deleted unconditionally in finally,
			// on every path, including the early return for subclasses.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				// A derived managed type creates its own Java type from the signature string; only
				// the exact SignalData type uses the cached constructor ID below.
				if (GetType () != typeof (SignalData)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;J)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;J)V", __args);
					return;
				}
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_J == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;J)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_J, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_J, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	}
}
