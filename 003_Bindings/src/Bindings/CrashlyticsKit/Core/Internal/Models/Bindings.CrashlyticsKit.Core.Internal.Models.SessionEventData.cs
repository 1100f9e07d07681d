/*
 * Exposes the fields of a Java session event object to C# through JNI, reading and writing its
 * three object arrays, its device and signal objects and its long timestamp directly on the Java
 * instance behind Handle. Each property looks up its JNI field ID through class_ref on first use
 * and keeps it in a static, so later calls skip the lookup. Getters give the returned local
 * reference to the wrapper with TransferLocalRef, while setters build a temporary local reference
 * and delete it once the field is written. The public constructor creates the Java object itself,
 * taking a separate path when the runtime type is a derived class.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Bindings.CrashlyticsKit.Core.Internal.Models
{
	/// <summary>
	/// Session event data.
	/// </summary>
	[global::Android.Runtime.Register("com/crashlytics/android/core/internal/models/SessionEventData", DoNotGenerateAcw = true)]
	public class SessionEventData : global::Java.Lang.Object
	{

		/// <summary>
		/// Cached JNI field ID for the Java binaryImages array; it stays IntPtr.Zero until the
		/// first get or set looks it up, and all instances share it because field IDs belong to the
		/// class.
		/// </summary>
		static IntPtr binaryImages_jfieldId;

		[global::Android.Runtime.Register("binaryImages")]
		public global::System.Collections.Generic.IList<global::Bindings.CrashlyticsKit.Core.Internal.Models.BinaryImageData> BinaryImages {
			get {
				// Both accessors repeat this lazy lookup so either one can be the first call; the
				// leading '[' in the signature marks the field as an array of BinaryImageData.
				if (binaryImages_jfieldId == IntPtr.Zero)
					binaryImages_jfieldId = JNIEnv.GetFieldID(class_ref, "binaryImages", "[Lcom/crashlytics/android/core/internal/models/BinaryImageData;");
				// The array is read from the Java field on every get, so the list reflects the
				// Java state at that moment; TransferLocalRef lets the conversion take over the
				// local reference returned by GetObjectField.
				return global::Android.Runtime.JavaArray<global::Bindings.CrashlyticsKit.Core.Internal.Models.BinaryImageData>.FromJniHandle(JNIEnv.GetObjectField(Handle, binaryImages_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (binaryImages_jfieldId == IntPtr.Zero)
					binaryImages_jfieldId = JNIEnv.GetFieldID(class_ref, "binaryImages", "[Lcom/crashlytics/android/core/internal/models/BinaryImageData;");
				// The managed list becomes a new Java array held by a local reference; after
				// SetField the Java field holds its own reference, so the local one is deleted in
				// finally even if SetField throws.
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Bindings.CrashlyticsKit.Core.Internal.Models.BinaryImageData>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, binaryImages_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same lazy per-class field ID caching as binaryImages, for the customAttributes array.
		/// </summary>
		static IntPtr customAttributes_jfieldId;

		[global::Android.Runtime.Register("customAttributes")]
		public global::System.Collections.Generic.IList<global::Bindings.CrashlyticsKit.Core.Internal.Models.CustomAttributeData> CustomAttributes {
			get {
				if (customAttributes_jfieldId == IntPtr.Zero)
					customAttributes_jfieldId = JNIEnv.GetFieldID(class_ref, "customAttributes", "[Lcom/crashlytics/android/core/internal/models/CustomAttributeData;");
				return global::Android.Runtime.JavaArray<global::Bindings.CrashlyticsKit.Core.Internal.Models.CustomAttributeData>.FromJniHandle(JNIEnv.GetObjectField(Handle, customAttributes_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (customAttributes_jfieldId == IntPtr.Zero)
					customAttributes_jfieldId = JNIEnv.GetFieldID(class_ref, "customAttributes", "[Lcom/crashlytics/android/core/internal/models/CustomAttributeData;");
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Bindings.CrashlyticsKit.Core.Internal.Models.CustomAttributeData>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, customAttributes_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the single DeviceData object field; its signature has no leading '['
		/// because the field is not an array.
		/// </summary>
		static IntPtr deviceData_jfieldId;

		[global::Android.Runtime.Register("deviceData")]
		public global::Bindings.CrashlyticsKit.Core.Internal.Models.DeviceData DeviceData {
			get {
				if (deviceData_jfieldId == IntPtr.Zero)
					deviceData_jfieldId = JNIEnv.GetFieldID(class_ref, "deviceData", "Lcom/crashlytics/android/core/internal/models/DeviceData;");
				// GetObject wraps the Java object in a DeviceData instance and takes ownership of
				// the local reference.
				return global::Java.Lang.Object.GetObject<global::Bindings.CrashlyticsKit.Core.Internal.Models.DeviceData>(JNIEnv.GetObjectField(Handle, deviceData_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (deviceData_jfieldId == IntPtr.Zero)
					deviceData_jfieldId = JNIEnv.GetFieldID(class_ref, "deviceData", "Lcom/crashlytics/android/core/internal/models/DeviceData;");
				// The Java reference behind the managed wrapper is taken as a new local reference,
				// which the finally block deletes after the field is set.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, deviceData_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the signal object; its accessors follow the same pattern as DeviceData.
		/// </summary>
		static IntPtr signal_jfieldId;

		[global::Android.Runtime.Register("signal")]
		public global::Bindings.CrashlyticsKit.Core.Internal.Models.SignalData Signal {
			get {
				if (signal_jfieldId == IntPtr.Zero)
					signal_jfieldId = JNIEnv.GetFieldID(class_ref, "signal", "Lcom/crashlytics/android/core/internal/models/SignalData;");
				return global::Java.Lang.Object.GetObject<global::Bindings.CrashlyticsKit.Core.Internal.Models.SignalData>(JNIEnv.GetObjectField(Handle, signal_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (signal_jfieldId == IntPtr.Zero)
					signal_jfieldId = JNIEnv.GetFieldID(class_ref, "signal", "Lcom/crashlytics/android/core/internal/models/SignalData;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, signal_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Field ID for the threads array; its accessors follow the same pattern as binaryImages.
		/// </summary>
		static IntPtr threads_jfieldId;

		[global::Android.Runtime.Register("threads")]
		public global::System.Collections.Generic.IList<global::Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData> Threads {
			get {
				if (threads_jfieldId == IntPtr.Zero)
					threads_jfieldId = JNIEnv.GetFieldID(class_ref, "threads", "[Lcom/crashlytics/android/core/internal/models/ThreadData;");
				return global::Android.Runtime.JavaArray<global::Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData>.FromJniHandle(JNIEnv.GetObjectField(Handle, threads_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (threads_jfieldId == IntPtr.Zero)
					threads_jfieldId = JNIEnv.GetFieldID(class_ref, "threads", "[Lcom/crashlytics/android/core/internal/models/ThreadData;");
				IntPtr native_value = global::Android.Runtime.JavaArray<global::Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, threads_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The 'J' signature is JNI's code for a Java long, which maps to C# long; a primitive
		/// needs no local reference, so the setter has no cleanup step.
		/// </summary>
		static IntPtr timestamp_jfieldId;

		[global::Android.Runtime.Register("timestamp")]
		public long Timestamp {
			get {
				if (timestamp_jfieldId == IntPtr.Zero)
					timestamp_jfieldId = JNIEnv.GetFieldID(class_ref, "timestamp", "J");
				return JNIEnv.GetLongField(Handle, timestamp_jfieldId);
			}
			set {
				if (timestamp_jfieldId == IntPtr.Zero)
					timestamp_jfieldId = JNIEnv.GetFieldID(class_ref, "timestamp", "J");
				JNIEnv.SetField(Handle, timestamp_jfieldId, value);
			}
		}

		/// <summary>
		/// Slot that JNIEnv.FindClass fills with the Java class on first use of class_ref and that
		/// later calls reuse.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method lookup in this class goes through class_ref; java_class_handle is
		/// passed by ref so FindClass can store the found class there.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/crashlytics/android/core/internal/models/SessionEventData", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for, so that it can tell this class apart from a
		/// derived one.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SessionEventData); }
		}

		/// <summary>
		/// Wraps an existing Java reference; the transfer value tells the base whether to take over
		/// the reference or leave it with the caller.
		/// </summary>
		protected SessionEventData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached JNI method ID of the Java constructor, used only when the runtime type is exactly
		/// SessionEventData.
		/// </summary>
		static IntPtr id_ctor_JLcom_crashlytics_android_core_internal_models_SignalData_arrayLcom_crashlytics_android_core_internal_models_ThreadData_arrayLcom_crashlytics_android_core_internal_models_BinaryImageData_arrayLcom_crashlytics_android_core_internal_models_CustomAttributeData_Lcom_crashlytics_android_core_internal_models_DeviceData_;
		[global::Android.Runtime.Register (".ctor", "(JLcom/crashlytics/android/core/internal/models/SignalData;[Lcom/crashlytics/android/core/internal/models/ThreadData;[Lcom/crashlytics/android/core/internal/models/BinaryImageData;[Lcom/crashlytics/android/core/internal/models/CustomAttributeData;Lcom/crashlytics/android/core/internal/models/DeviceData;)V", "")]
		public unsafe SessionEventData (long p0, global::Bindings.CrashlyticsKit.Core.Internal.Models.SignalData p1, global::Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData[] p2, global::Bindings.CrashlyticsKit.Core.Internal.Models.BinaryImageData[] p3, global::Bindings.CrashlyticsKit.Core.Internal.Models.CustomAttributeData[] p4, global::Bindings.CrashlyticsKit.Core.Internal.Models.DeviceData p5)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means a Java peer is already attached, so no second Java
			// instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// The managed arrays are copied into new Java arrays because JNI constructor arguments
			// must be Java references; the finally block frees these local references.
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			IntPtr native_p4 = JNIEnv.NewArray (p4);
			try {
				// Six JValue slots on the stack, filled in the order of the JNI signature: the
				// long, the SignalData, the three arrays, then the DeviceData.
				JValue* __args = stackalloc JValue [6];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (native_p4);
				__args [5] = new JValue (p5);
				// For a managed subclass the instance is created from the runtime type rather than
				// the bound class, with the constructor signature passed as a string and resolved
				// against that type.
				if (GetType () != typeof (SessionEventData)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(JLcom/crashlytics/android/core/internal/models/SignalData;[Lcom/crashlytics/android/core/internal/models/ThreadData;[Lcom/crashlytics/android/core/internal/models/BinaryImageData;[Lcom/crashlytics/android/core/internal/models/CustomAttributeData;Lcom/crashlytics/android/core/internal/models/DeviceData;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(JLcom/crashlytics/android/core/internal/models/SignalData;[Lcom/crashlytics/android/core/internal/models/ThreadData;[Lcom/crashlytics/android/core/internal/models/BinaryImageData;[Lcom/crashlytics/android/core/internal/models/CustomAttributeData;Lcom/crashlytics/android/core/internal/models/DeviceData;)V", __args);
					// Returning here skips the cached-ID path below, but the finally block still
					// runs and releases the arrays.
					return;
				}
				// The method ID for the exact-type case is looked up once and reused by later
				// constructions.
				if (id_ctor_JLcom_crashlytics_android_core_internal_models_SignalData_arrayLcom_crashlytics_android_core_internal_models_ThreadData_arrayLcom_crashlytics_android_core_internal_models_BinaryImageData_arrayLcom_crashlytics_android_core_internal_models_CustomAttributeData_Lcom_crashlytics_android_core_internal_models_DeviceData_ == IntPtr.Zero)
					id_ctor_JLcom_crashlytics_android_core_internal_models_SignalData_arrayLcom_crashlytics_android_core_internal_models_ThreadData_arrayLcom_crashlytics_android_core_internal_models_BinaryImageData_arrayLcom_crashlytics_android_core_internal_models_CustomAttributeData_Lcom_crashlytics_android_core_internal_models_DeviceData_ = JNIEnv.GetMethodID (class_ref, "<init>", "(JLcom/crashlytics/android/core/internal/models/SignalData;[Lcom/crashlytics/android/core/internal/models/ThreadData;[Lcom/crashlytics/android/core/internal/models/BinaryImageData;[Lcom/crashlytics/android/core/internal/models/CustomAttributeData;Lcom/crashlytics/android/core/internal/models/DeviceData;)V");
				// StartCreateInstance allocates the object and FinishCreateInstance runs the Java
				// constructor on it; SetHandle sits between them, so Handle already refers to the
				// new object when the constructor runs.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_JLcom_crashlytics_android_core_internal_models_SignalData_arrayLcom_crashlytics_android_core_internal_models_ThreadData_arrayLcom_crashlytics_android_core_internal_models_BinaryImageData_arrayLcom_crashlytics_android_core_internal_models_CustomAttributeData_Lcom_crashlytics_android_core_internal_models_DeviceData_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLcom_crashlytics_android_core_internal_models_SignalData_arrayLcom_crashlytics_android_core_internal_models_ThreadData_arrayLcom_crashlytics_android_core_internal_models_BinaryImageData_arrayLcom_crashlytics_android_core_internal_models_CustomAttributeData_Lcom_crashlytics_android_core_internal_models_DeviceData_, __args);
			} finally {
				// After construction each Java array is copied back into its managed array, so
				// changes the Java constructor made to its elements reach the caller; a null
				// argument skips both the copy and the delete.
				if (p2 != null) {
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
				if (p3 != null) {
					JNIEnv.CopyArray (native_p3, p3);
					JNIEnv.DeleteLocalRef (native_p3);
				}
				if (p4 != null) {
					JNIEnv.CopyArray (native_p4, p4);
					JNIEnv.DeleteLocalRef (native_p4);
				}
			}
		}
	}
}
