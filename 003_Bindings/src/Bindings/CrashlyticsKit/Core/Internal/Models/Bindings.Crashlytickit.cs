/*
 * Lets managed code create and change instances of three Java model classes by reaching their
 * public fields and constructors through JNI. Each wrapper finds its Java class and member IDs the
 * first time they are needed and keeps them in static fields, so later calls skip the lookup.
 * Property getters and setters read or write the Java field on the live object behind Handle,
 * converting strings to and from Java strings. Constructors pack their arguments into a JValue
 * array and either build the Java class itself or, for a managed subclass, a Java object of that
 * subclass's type.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace Bindings.CrashlyticsKit.Core.Internal.Models {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='BinaryImageData']"
	[global::Android.Runtime.Register ("com/crashlytics/android/core/internal/models/BinaryImageData", DoNotGenerateAcw=true)]
	public class BinaryImageData : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='BinaryImageData']/field[@name='baseAddress']"
		[Register ("baseAddress")]
		public long BaseAddress {
			// Reads the Java long field directly, so each read sees the current Java value and
			// nothing is held on the managed side.
			get {
				// Field IDs stay valid for as long as the class is loaded, so the lookup runs only
				// while the cached ID is still zero. "J" is the JNI type signature for a Java
				// long, and it must match the field's declared type or the lookup fails.
				if (id_baseAddress == IntPtr.Zero)
					id_baseAddress = JNIEnv.GetFieldID (class_ref, "baseAddress", "J");
				return JNIEnv.GetLongField (Handle, id_baseAddress);
			}
			// Writes straight into the Java object; the setter does no validation, so any long
			// value is accepted.
			set {
				if (id_baseAddress == IntPtr.Zero)
					id_baseAddress = JNIEnv.GetFieldID (class_ref, "baseAddress", "J");
				JNIEnv.SetField (Handle, id_baseAddress, value);
			}
		}

		/// <summary>
		/// Holds the cached field ID shared by all instances; it is zero until the first get or set
		/// of BaseAddress.
		/// </summary>
		static IntPtr id_baseAddress;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='BinaryImageData']/field[@name='id']"
		[Register ("id")]
		public unsafe string Id {
			get {
				if (id_id== IntPtr.Zero)
					id_id = JNIEnv.GetFieldID (class_ref, "id", "Ljava/lang/String;");
				// GetObjectField returns a local reference to the Java string. TransferLocalRef
				// lets GetString release that reference after copying the text into a managed
				// string, so repeated reads do not pile up local references.
				return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, id_id), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_id == IntPtr.Zero)
					id_id = JNIEnv.GetFieldID (class_ref, "id", "Ljava/lang/String;");
				// NewString makes a new Java string holding a copy of the managed text, and it is
				// returned as a local reference that this setter owns.
				IntPtr jnistr_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, id_id, jnistr_value);
				} finally {
					// Frees the local reference in finally, so it is released even when SetField
					// throws. The Java field now refers to the string itself and keeps it alive.
					JNIEnv.DeleteLocalRef (jnistr_value);
				}
			}
		}

		/// <summary>
		/// Cached field ID for the Java String field read and written by Id, with the same lazy
		/// lookup as the other field IDs.
		/// </summary>
		static IntPtr id_id;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='BinaryImageData']/field[@name='path']"
		[Register ("path")]
		public unsafe string Path {
			get {
				if (id_path== IntPtr.Zero)
					id_path = JNIEnv.GetFieldID (class_ref, "path", "Ljava/lang/String;");
				// Same pattern as Id: the returned local reference is handed to GetString to be
				// released once the text is copied.
				return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, id_path), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_path == IntPtr.Zero)
					id_path = JNIEnv.GetFieldID (class_ref, "path", "Ljava/lang/String;");
				// Path's setter follows the same create-set-delete order as Id's; dropping the
				// finally would leak one local reference per assignment.
				IntPtr jnistr_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, id_path, jnistr_value);
				} finally {
					JNIEnv.DeleteLocalRef (jnistr_value);
				}
			}
		}

		static IntPtr id_path;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='BinaryImageData']/field[@name='size']"
		[Register ("size")]
		public long Size {
			get {
				if (id_size == IntPtr.Zero)
					id_size = JNIEnv.GetFieldID (class_ref, "size", "J");
				return JNIEnv.GetLongField (Handle, id_size);
			}
			set {
				if (id_size == IntPtr.Zero)
					id_size = JNIEnv.GetFieldID (class_ref, "size", "J");
				JNIEnv.SetField (Handle, id_size, value);
			}
		}

		static IntPtr id_size;

		/// <summary>
		/// Every field and method lookup resolves the class through this property. FindClass stores
		/// the class handle in java_class_handle on the first call and reuses it after that.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/crashlytics/android/core/internal/models/BinaryImageData", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this binding corresponds to, and
		/// ThresholdType gives the matching managed type, so the runtime can tell this class apart
		/// from managed subclasses of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BinaryImageData); }
		}

		/// <summary>
		/// Cached Java class handle filled in by FindClass through the ref parameter; it is shared
		/// by every instance and every member of this class.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; the transfer value says
		/// whether this wrapper takes over the given reference.
		/// </summary>
		protected BinaryImageData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='BinaryImageData']/constructor[@name='BinaryImageData' and count(parameter)=4 and parameter[1][@type='long'] and parameter[2][@type='long'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register (".ctor", "(JJLjava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe BinaryImageData (long p0, long p1, string p2, string p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be attached when the runtime builds this wrapper for a Java
			// object that exists; returning here keeps a second Java object from being made.
			if (Handle != IntPtr.Zero)
				return;

			// Both Java strings are created before the try block and deleted in the finally block
			// after construction. The Java constructor has then been given its arguments, so only
			// these temporary local references are released.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// The four slots follow the signature order: two longs (J J) and then two String
				// references. Putting a value in the wrong slot would pass it to the wrong Java
				// parameter.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
			// A managed subclass must be backed by a Java object of its own type, so the instance
			// is created from GetType() and the signature rather than from the cached constructor
			// ID of this class.
			if (GetType () != typeof (BinaryImageData)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(JJLjava/lang/String;Ljava/lang/String;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// StartCreateInstance allocates the Java object and SetHandle ties it to this
				// wrapper before FinishCreateInstance runs the Java constructor with the same
				// arguments, so the wrapper is linked to the object before its constructor code
				// runs.
				JNIEnv.FinishCreateInstance (Handle, "(JJLjava/lang/String;Ljava/lang/String;)V", __args);
				return;
			}

			// For the exact class, the "<init>" method ID for this signature is looked up once and
			// cached for every later construction.
			if (id_ctor_JJLjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_JJLjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(JJLjava/lang/String;Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_JJLjava_lang_String_Ljava_lang_String_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_JJLjava_lang_String_Ljava_lang_String_, __args);
			} finally {
				// Runs on the early return for subclasses as well, because that return is inside
				// the try block.
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		/// <summary>
		/// Cached constructor method ID; it stays zero until the first direct construction of this
		/// exact class.
		/// </summary>
		static IntPtr id_ctor_JJLjava_lang_String_Ljava_lang_String_;
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='CustomAttributeData']"
	[global::Android.Runtime.Register ("com/crashlytics/android/core/internal/models/CustomAttributeData", DoNotGenerateAcw=true)]
	public class CustomAttributeData : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='CustomAttributeData']/field[@name='key']"
		[Register ("key")]
		public unsafe string Key {
			get {
				if (id_key== IntPtr.Zero)
					id_key = JNIEnv.GetFieldID (class_ref, "key", "Ljava/lang/String;");
				// Same read pattern as the string fields above: the local reference from
				// GetObjectField is released by GetString.
				return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, id_key), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_key == IntPtr.Zero)
					id_key = JNIEnv.GetFieldID (class_ref, "key", "Ljava/lang/String;");
				// The setter's Java string is a local reference owned here and deleted in finally
				// right after it is stored in the field.
				IntPtr jnistr_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, id_key, jnistr_value);
				} finally {
					JNIEnv.DeleteLocalRef (jnistr_value);
				}
			}
		}

		static IntPtr id_key;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='CustomAttributeData']/field[@name='value']"
		[Register ("value")]
		public unsafe string Value {
			get {
				if (id_value== IntPtr.Zero)
					id_value = JNIEnv.GetFieldID (class_ref, "value", "Ljava/lang/String;");
				// Reads the Java field named "value", which the Value property wraps.
				return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, id_value), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_value == IntPtr.Zero)
					id_value = JNIEnv.GetFieldID (class_ref, "value", "Ljava/lang/String;");
				// Inside this setter, the keyword value is the new text being assigned, not the
				// property; it is copied into a new Java string before being stored.
				IntPtr jnistr_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, id_value, jnistr_value);
				} finally {
					JNIEnv.DeleteLocalRef (jnistr_value);
				}
			}
		}

		static IntPtr id_value;

		internal static IntPtr class_ref {
			get {
				// Resolves this class's own Java class and caches it in its own java_class_handle,
				// which is separate from the other wrappers' handles.
				return JNIEnv.FindClass ("com/crashlytics/android/core/internal/models/CustomAttributeData", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CustomAttributeData); }
		}

		internal static IntPtr java_class_handle;

		/// <summary>
		/// Used when the runtime wraps an existing Java instance; it creates no Java object.
		/// </summary>
		protected CustomAttributeData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='CustomAttributeData']/constructor[@name='CustomAttributeData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe CustomAttributeData (string p0, string p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// As in the other constructors, an attached handle means the Java peer already exists
			// and nothing more is built.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Two slots, in signature order: the key string and then the value string, p0
				// before p1.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
			// Subclass path: the Java type comes from the managed subclass, and the method returns
			// right after FinishCreateInstance.
			if (GetType () != typeof (CustomAttributeData)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;)V", __args);
				return;
			}

			// The direct path caches the two-String constructor ID once, then creates and finishes
			// the instance the same way as the subclass path.
			if (id_ctor_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				// Both temporary Java strings are freed whichever path was taken, since both
				// returns are inside the try block.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_;
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']"
	[global::Android.Runtime.Register ("com/crashlytics/android/core/internal/models/DeviceData", DoNotGenerateAcw=true)]
	public class DeviceData : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']/field[@name='availableInternalStorage']"
		[Register ("availableInternalStorage")]
		public long AvailableInternalStorage {
			get {
				if (id_availableInternalStorage == IntPtr.Zero)
					id_availableInternalStorage = JNIEnv.GetFieldID (class_ref, "availableInternalStorage", "J");
				// "J" marks a Java long field; each read calls into the Java object and returns
				// what it holds now.
				return JNIEnv.GetLongField (Handle, id_availableInternalStorage);
			}
			set {
				if (id_availableInternalStorage == IntPtr.Zero)
					id_availableInternalStorage = JNIEnv.GetFieldID (class_ref, "availableInternalStorage", "J");
				JNIEnv.SetField (Handle, id_availableInternalStorage, value);
			}
		}

		static IntPtr id_availableInternalStorage;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']/field[@name='availablePhysicalMemory']"
		[Register ("availablePhysicalMemory")]
		public long AvailablePhysicalMemory {
			get {
				if (id_availablePhysicalMemory == IntPtr.Zero)
					id_availablePhysicalMemory = JNIEnv.GetFieldID (class_ref, "availablePhysicalMemory", "J");
				return JNIEnv.GetLongField (Handle, id_availablePhysicalMemory);
			}
			set {
				if (id_availablePhysicalMemory == IntPtr.Zero)
					id_availablePhysicalMemory = JNIEnv.GetFieldID (class_ref, "availablePhysicalMemory", "J");
				JNIEnv.SetField (Handle, id_availablePhysicalMemory, value);
			}
		}

		static IntPtr id_availablePhysicalMemory;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']/field[@name='batteryCapacity']"
		[Register ("batteryCapacity")]
		public int BatteryCapacity {
			get {
				if (id_batteryCapacity == IntPtr.Zero)
					id_batteryCapacity = JNIEnv.GetFieldID (class_ref, "batteryCapacity", "I");
				// "I" is the JNI signature for a Java int, so this field is read with GetIntField
				// rather than the long accessor.
				return JNIEnv.GetIntField (Handle, id_batteryCapacity);
			}
			set {
				if (id_batteryCapacity == IntPtr.Zero)
					id_batteryCapacity = JNIEnv.GetFieldID (class_ref, "batteryCapacity", "I");
				JNIEnv.SetField (Handle, id_batteryCapacity, value);
			}
		}

		static IntPtr id_batteryCapacity;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']/field[@name='batteryVelocity']"
		[Register ("batteryVelocity")]
		public int BatteryVelocity {
			get {
				if (id_batteryVelocity == IntPtr.Zero)
					id_batteryVelocity = JNIEnv.GetFieldID (class_ref, "batteryVelocity", "I");
				return JNIEnv.GetIntField (Handle, id_batteryVelocity);
			}
			set {
				if (id_batteryVelocity == IntPtr.Zero)
					id_batteryVelocity = JNIEnv.GetFieldID (class_ref, "batteryVelocity", "I");
				JNIEnv.SetField (Handle, id_batteryVelocity, value);
			}
		}

		static IntPtr id_batteryVelocity;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']/field[@name='orientation']"
		[Register ("orientation")]
		public int Orientation {
			get {
				if (id_orientation == IntPtr.Zero)
					id_orientation = JNIEnv.GetFieldID (class_ref, "orientation", "I");
				return JNIEnv.GetIntField (Handle, id_orientation);
			}
			set {
				if (id_orientation == IntPtr.Zero)
					id_orientation = JNIEnv.GetFieldID (class_ref, "orientation", "I");
				JNIEnv.SetField (Handle, id_orientation, value);
			}
		}

		static IntPtr id_orientation;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']/field[@name='proximity']"
		[Register ("proximity")]
		public bool Proximity {
			get {
				if (id_proximity == IntPtr.Zero)
					id_proximity = JNIEnv.GetFieldID (class_ref, "proximity", "Z");
				// "Z" is the JNI signature for a Java boolean; GetBooleanField turns it into a
				// managed bool.
				return JNIEnv.GetBooleanField (Handle, id_proximity);
			}
			set {
				if (id_proximity == IntPtr.Zero)
					id_proximity = JNIEnv.GetFieldID (class_ref, "proximity", "Z");
				JNIEnv.SetField (Handle, id_proximity, value);
			}
		}

		static IntPtr id_proximity;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']/field[@name='totalInternalStorage']"
		[Register ("totalInternalStorage")]
		public long TotalInternalStorage {
			get {
				if (id_totalInternalStorage == IntPtr.Zero)
					id_totalInternalStorage = JNIEnv.GetFieldID (class_ref, "totalInternalStorage", "J");
				return JNIEnv.GetLongField (Handle, id_totalInternalStorage);
			}
			set {
				if (id_totalInternalStorage == IntPtr.Zero)
					id_totalInternalStorage = JNIEnv.GetFieldID (class_ref, "totalInternalStorage", "J");
				JNIEnv.SetField (Handle, id_totalInternalStorage, value);
			}
		}

		static IntPtr id_totalInternalStorage;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']/field[@name='totalPhysicalMemory']"
		[Register ("totalPhysicalMemory")]
		public long TotalPhysicalMemory {
			get {
				if (id_totalPhysicalMemory == IntPtr.Zero)
					id_totalPhysicalMemory = JNIEnv.GetFieldID (class_ref, "totalPhysicalMemory", "J");
				return JNIEnv.GetLongField (Handle, id_totalPhysicalMemory);
			}
			set {
				if (id_totalPhysicalMemory == IntPtr.Zero)
					id_totalPhysicalMemory = JNIEnv.GetFieldID (class_ref, "totalPhysicalMemory", "J");
				JNIEnv.SetField (Handle, id_totalPhysicalMemory, value);
			}
		}

		static IntPtr id_totalPhysicalMemory;

		internal static IntPtr class_ref {
			get {
				// Resolves and caches this class's handle the same way as the other two wrappers.
				return JNIEnv.FindClass ("com/crashlytics/android/core/internal/models/DeviceData", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DeviceData); }
		}

		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wrapping constructor for an existing Java object, used when no new instance should be
		/// created.
		/// </summary>
		protected DeviceData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.crashlytics.android.core.internal.models']/class[@name='DeviceData']/constructor[@name='DeviceData' and count(parameter)=8 and parameter[1][@type='int'] and parameter[2][@type='long'] and parameter[3][@type='long'] and parameter[4][@type='long'] and parameter[5][@type='long'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='boolean']]"
		[Register (".ctor", "(IJJJJIIZ)V", "")]
		public unsafe DeviceData (int p0, long p1, long p2, long p3, long p4, int p5, int p6, bool p7)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java peer is already attached, as in the other public
			// constructors.
			if (Handle != IntPtr.Zero)
				return;

			// No arguments are Java references, so there are no local references to free and no
			// try/finally is needed. The eight slots follow "(IJJJJIIZ)V": slot 0 is an int, slots
			// 1–4 are longs, slots 5–6 are ints and slot 7 is the boolean. For example, p7 goes
			// into __args[7] as a Z value.
			JValue* __args = stackalloc JValue [8];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			__args [4] = new JValue (p4);
			__args [5] = new JValue (p5);
			__args [6] = new JValue (p6);
			__args [7] = new JValue (p7);
			// A managed subclass is created as a Java object of its own type through the
			// signature-based overloads, then the method returns.
			if (GetType () != typeof (DeviceData)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(IJJJJIIZ)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(IJJJJIIZ)V", __args);
				return;
			}

			// The constructor ID for "(IJJJJIIZ)V" is looked up on the first direct construction
			// and reused after that. The signature string must match the argument layout above
			// exactly.
			if (id_ctor_IJJJJIIZ == IntPtr.Zero)
				id_ctor_IJJJJIIZ = JNIEnv.GetMethodID (class_ref, "<init>", "(IJJJJIIZ)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_IJJJJIIZ, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_IJJJJIIZ, __args);
		}

		/// <summary>
		/// Cached constructor method ID for this class; it stays zero until DeviceData itself, not
		/// a subclass, is first constructed.
		/// </summary>
		static IntPtr id_ctor_IJJJJIIZ;
	}
}
