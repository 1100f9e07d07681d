/*
 * Wraps two Java model classes so C# code can read and write their public fields and construct
 * them through JNI: a thread record and its nested per-frame record. Each property looks up its
 * JNI field ID on first access, keeps it in a static slot shared by the getter and setter, and
 * then reads or writes the field on the object behind Handle. String and array values cross the
 * boundary as temporary local references, which are released after use. Constructors put their
 * arguments into a JValue array in the order of the JNI signature. They create the Java object in
 * two phases and free temporaries in finally blocks. The nested FrameData type is the element type
 * of the Frames array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Bindings.CrashlyticsKit.Core.Internal.Models
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData']"
	[global::Android.Runtime.Register ("com/crashlytics/android/core/internal/models/ThreadData", DoNotGenerateAcw=true)]
	public class ThreadData : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData']/field[@name='IMPORTANCE_CRASHED_THREAD']"
		[Register ("IMPORTANCE_CRASHED_THREAD")]
		public const int ImportanceCrashedThread = 4;
		/// <summary>
		/// Field ID of the Java frames array, resolved by whichever accessor runs first.
		/// IntPtr.Zero means it has not been resolved yet.
		/// </summary>
		static IntPtr __id_frames;

		[Register ("frames")]
		public unsafe global::System.Collections.Generic.IList<global::Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData.FrameData> Frames {
			get {
				if (__id_frames == IntPtr.Zero)
					__id_frames = JNIEnv.GetFieldID (class_ref, "frames", "[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;");
				try {
					// Reads the Java array reference and converts it to a managed list.
					// TransferLocalRef hands the local reference to the conversion, so nothing is
					// left to delete here.
					return JavaArray<global::Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData.FrameData>.FromJniHandle (JNIEnv.GetObjectField (Handle, __id_frames), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				if (__id_frames == IntPtr.Zero)
					__id_frames = JNIEnv.GetFieldID (class_ref, "frames", "[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;");
				// Builds a temporary Java array from value as a local reference. Once set, the
				// field holds its own reference, so the local one is deleted in finally, even if
				// SetField throws.
				IntPtr __dest = JavaArray<global::Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData.FrameData>.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, __id_frames, __dest);
				} finally {
					JNIEnv.DeleteLocalRef (__dest);
				}
			}
		}

		/// <summary>
		/// Field ID for the int importance field; "I" is the JNI type code for int.
		/// </summary>
		static IntPtr __id_importance;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData']/field[@name='importance']"
		[Register ("importance")]
		public unsafe int Importance {
			get {
				if (__id_importance == IntPtr.Zero)
					__id_importance = JNIEnv.GetFieldID (class_ref, "importance", "I");
				try {
					return JNIEnv.GetIntField (Handle, __id_importance);
				} finally {
				}
			}
			set {
				if (__id_importance == IntPtr.Zero)
					__id_importance = JNIEnv.GetFieldID (class_ref, "importance", "I");
				try {
					JNIEnv.SetField (Handle, __id_importance, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID for the name field, whose JNI type is Ljava/lang/String;.
		/// </summary>
		static IntPtr __id_name;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData']/field[@name='name']"
		[Register ("name")]
		public unsafe string Name {
			get {
				if (__id_name == IntPtr.Zero)
					__id_name = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
				try {
					// GetObjectField returns a local reference, and GetString takes it over
					// through TransferLocalRef while turning it into a C# string.
					return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, __id_name), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				if (__id_name == IntPtr.Zero)
					__id_name = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
				// Makes a temporary Java string from value. It is released after being stored,
				// because the field keeps its own reference.
				IntPtr __dest = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, __id_name, __dest);
				} finally {
					JNIEnv.DeleteLocalRef (__dest);
				}
			}
		}

		/// <summary>
		/// Cached Java class handle, filled by class_ref and used for every field and constructor
		/// lookup in the outer class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/crashlytics/android/core/internal/models/ThreadData", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class this wrapper binds to the Java.Lang.Object base. ThresholdType
		/// below gives the matching managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ThreadData); }
		}

		/// <summary>
		/// Protected so that subclasses can wrap an existing Java reference. transfer decides
		/// whether this wrapper owns that reference.
		/// </summary>
		protected ThreadData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData']/constructor[@name='ThreadData' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.crashlytics.android.core.internal.models.ThreadData.FrameData[]']]"
		[Register (".ctor", "(I[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;)V", "")]
		public unsafe ThreadData (int p0, global::Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData.FrameData[] p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Turns the managed FrameData array into a Java array local reference so it can be
			// passed as a JNI argument.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				// The arguments follow the signature: the int first, then the FrameData array. The
				// constructor returns void (V).
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				// A managed subclass needs its own Java counterpart, so creation goes by the
				// runtime type and the signature string instead of the cached ThreadData
				// constructor ID.
				if (GetType () != typeof (ThreadData)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(I[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(I[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;)V", __args);
					return;
				}

				if (id_ctor_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_ == IntPtr.Zero)
					id_ctor_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_ = JNIEnv.GetMethodID (class_ref, "<init>", "(I[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;)V");
				// SetHandle binds the wrapper to the newly allocated object before
				// FinishCreateInstance runs the Java constructor with the same arguments.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_, __args);
			} finally {
				// Copies the Java array's elements back into p1 so that p1 reflects the array
				// after the constructor has run, then frees the local array. Both steps are
				// skipped when p1 is null.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
		}
		/// <summary>
		/// Method ID for the (int, FrameData[]) constructor, IntPtr.Zero until its first lookup.
		/// </summary>
		static IntPtr id_ctor_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData']/constructor[@name='ThreadData' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='com.crashlytics.android.core.internal.models.ThreadData.FrameData[]']]"
		[Register (".ctor", "(Ljava/lang/String;I[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;)V", "")]
		public unsafe ThreadData (string p0, int p1, global::Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData.FrameData[] p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both reference arguments become local references before the call: the string first,
			// then the array.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			try {
				// The order follows the signature: the string, then the int, then the array.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				if (GetType () != typeof (ThreadData)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;I[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;I[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;I[Lcom/crashlytics/android/core/internal/models/ThreadData$FrameData;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_, __args);
			} finally {
				// The string's local reference is always released. The array is copied back into
				// p2 and released only when p2 is non-null.
				JNIEnv.DeleteLocalRef (native_p0);
				if (p2 != null) {
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}
		}
		/// <summary>
		/// Method ID for the (String, int, FrameData[]) constructor, cached after its first lookup.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_IarrayLcom_crashlytics_android_core_internal_models_ThreadData_FrameData_;

		/// <summary>
		/// Wraps the nested Java class ThreadData$FrameData; in JNI names, $ separates a nested
		/// class from its outer class. Its field IDs are resolved against its own class_ref, not
		/// the outer one.
		/// </summary>
		[global::Android.Runtime.Register ("com/crashlytics/android/core/internal/models/ThreadData$FrameData", DoNotGenerateAcw = true)]
		public sealed class FrameData : global::Java.Lang.Object {

			/// <summary>
			/// Field ID for the long address field; "J" is the JNI type code for long.
			/// </summary>
			static IntPtr __id_address;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData.FrameData']/field[@name='address']"
			[Register ("address")]
			public unsafe long Address {
				get {
					if (__id_address == IntPtr.Zero)
						__id_address = JNIEnv.GetFieldID (class_ref, "address", "J");
					try {
						return JNIEnv.GetLongField (Handle, __id_address);
					} finally {
					}
				}
				set {
					if (__id_address == IntPtr.Zero)
						__id_address = JNIEnv.GetFieldID (class_ref, "address", "J");
					try {
						JNIEnv.SetField (Handle, __id_address, value);
					} finally {
					}
				}
			}

			/// <summary>
			/// Field ID for the file string. Its accessors use the same temporary local reference
			/// pattern as the outer Name property.
			/// </summary>
			static IntPtr __id_file;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData.FrameData']/field[@name='file']"
			[Register ("file")]
			public unsafe string File {
				get {
					if (__id_file == IntPtr.Zero)
						__id_file = JNIEnv.GetFieldID (class_ref, "file", "Ljava/lang/String;");
					try {
						return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, __id_file), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				set {
					if (__id_file == IntPtr.Zero)
						__id_file = JNIEnv.GetFieldID (class_ref, "file", "Ljava/lang/String;");
					IntPtr __dest = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, __id_file, __dest);
					} finally {
						JNIEnv.DeleteLocalRef (__dest);
					}
				}
			}

			/// <summary>
			/// Field ID for the per-frame importance int. It is kept apart from the outer
			/// __id_importance because it belongs to a different Java class.
			/// </summary>
			static IntPtr __id_importance;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData.FrameData']/field[@name='importance']"
			[Register ("importance")]
			public unsafe int Importance {
				get {
					if (__id_importance == IntPtr.Zero)
						__id_importance = JNIEnv.GetFieldID (class_ref, "importance", "I");
					try {
						return JNIEnv.GetIntField (Handle, __id_importance);
					} finally {
					}
				}
				set {
					if (__id_importance == IntPtr.Zero)
						__id_importance = JNIEnv.GetFieldID (class_ref, "importance", "I");
					try {
						JNIEnv.SetField (Handle, __id_importance, value);
					} finally {
					}
				}
			}

			static IntPtr __id_offset;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData.FrameData']/field[@name='offset']"
			[Register ("offset")]
			public unsafe long Offset {
				get {
					if (__id_offset == IntPtr.Zero)
						__id_offset = JNIEnv.GetFieldID (class_ref, "offset", "J");
					try {
						return JNIEnv.GetLongField (Handle, __id_offset);
					} finally {
					}
				}
				set {
					if (__id_offset == IntPtr.Zero)
						__id_offset = JNIEnv.GetFieldID (class_ref, "offset", "J");
					try {
						JNIEnv.SetField (Handle, __id_offset, value);
					} finally {
					}
				}
			}

			static IntPtr __id_symbol;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData.FrameData']/field[@name='symbol']"
			[Register ("symbol")]
			public unsafe string Symbol {
				get {
					if (__id_symbol == IntPtr.Zero)
						__id_symbol = JNIEnv.GetFieldID (class_ref, "symbol", "Ljava/lang/String;");
					try {
						return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, __id_symbol), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
				set {
					if (__id_symbol == IntPtr.Zero)
						__id_symbol = JNIEnv.GetFieldID (class_ref, "symbol", "Ljava/lang/String;");
					IntPtr __dest = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, __id_symbol, __dest);
					} finally {
						JNIEnv.DeleteLocalRef (__dest);
					}
				}
			}

			/// <summary>
			/// Cached Java class handle for the nested class, filled on the first read of
			/// class_ref.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/crashlytics/android/core/internal/models/ThreadData$FrameData", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (FrameData); }
			}

			/// <summary>
			/// Wraps an existing Java frame reference. Being internal, it lets only this assembly
			/// attach a wrapper to a raw handle.
			/// </summary>
			internal FrameData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData.FrameData']/constructor[@name='FrameData' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='int']]"
			[Register (".ctor", "(JI)V", "")]
			public unsafe FrameData (long p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// The arguments follow (JI)V: the long, then the int. Neither needs a local
				// reference, so nothing has to be released afterwards.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () != typeof (FrameData)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(JI)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(JI)V", __args);
					return;
				}

				if (id_ctor_JI == IntPtr.Zero)
					id_ctor_JI = JNIEnv.GetMethodID (class_ref, "<init>", "(JI)V");
				// Binds the wrapper to the allocated object before the Java constructor runs.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_JI, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JI, __args);
			}
			static IntPtr id_ctor_JI;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData.FrameData']/constructor[@name='FrameData' and count(parameter)=3 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
			[Register (".ctor", "(JLjava/lang/String;I)V", "")]
			public unsafe FrameData (long p0, string p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// Only the string argument needs a temporary Java object. It is freed in finally
				// whether or not creation throws.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					// The order matches (JLjava/lang/String;I)V: long, string, int.
					JValue* __args = stackalloc JValue [3];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (p2);
					if (GetType () != typeof (FrameData)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "(JLjava/lang/String;I)V", __args),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "(JLjava/lang/String;I)V", __args);
						return;
					}

					if (id_ctor_JLjava_lang_String_I == IntPtr.Zero)
						id_ctor_JLjava_lang_String_I = JNIEnv.GetMethodID (class_ref, "<init>", "(JLjava/lang/String;I)V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_JLjava_lang_String_I, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLjava_lang_String_I, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}
			static IntPtr id_ctor_JLjava_lang_String_I;

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='ThreadData.FrameData']/constructor[@name='FrameData' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='long'] and parameter[5][@type='int']]"
			[Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;JI)V", "")]
			public unsafe FrameData (long p0, string p1, string p2, long p3, int p4) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// Both strings become local references, and each one is deleted in finally.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				try {
					// Five arguments in signature order: long, string, string, long, int.
					JValue* __args = stackalloc JValue [5];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (native_p1);
					__args [2] = new JValue (native_p2);
					__args [3] = new JValue (p3);
					__args [4] = new JValue (p4);
					if (GetType () != typeof (FrameData)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "(JLjava/lang/String;Ljava/lang/String;JI)V", __args),
								JniHandleOwnership.TransferLocalRef);
						JNIEnv.FinishCreateInstance (Handle, "(JLjava/lang/String;Ljava/lang/String;JI)V", __args);
						return;
					}

					if (id_ctor_JLjava_lang_String_Ljava_lang_String_JI == IntPtr.Zero)
						id_ctor_JLjava_lang_String_Ljava_lang_String_JI = JNIEnv.GetMethodID (class_ref, "<init>", "(JLjava/lang/String;Ljava/lang/String;JI)V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_JI, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JLjava_lang_String_Ljava_lang_String_JI, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p1);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}
			static IntPtr id_ctor_JLjava_lang_String_Ljava_lang_String_JI;
		}
	}
}
