/*
 * Wraps the sealed, Parcelable Java Result class. A Result can be built with no arguments, from
 * response data (environment, response type, JSON response, user email), or from a Throwable. It
 * is then read back through the Error, Response and ResultType getters. Each constructor creates
 * the Java object over JNI and binds it to the new managed instance. Each getter and Parcelable
 * method forwards to the Java method of the same name, caching its method ID in a static field on
 * first use. class_ref resolves the Java class once and is shared by every member, including the
 * static Creator.
 */
using System;
using Android.Runtime;

namespace Com.Paypal.Android.Sdk.Onetouch.Core {
	[global::Android.Runtime.Register ("com/paypal/android/sdk/onetouch/core/Result", DoNotGenerateAcw=true)]
	public sealed class Result : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// Cached JNI field ID of the static CREATOR field; zero until Creator is first read.
		/// </summary>
		static IntPtr CREATOR_jfieldId;

		[global::Android.Runtime.Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// The field is read again on every access, and each read yields a new local
				// reference.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				// GetObject takes over that local reference and returns it as the managed
				// Parcelable creator interface.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass resolves the class on first use and stores its handle in
				// java_class_handle; later reads reuse the stored handle.
				return JNIEnv.FindClass ("com/paypal/android/sdk/onetouch/core/Result", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Result); }
		}

		/// <summary>
		/// Used when an existing Java Result is wrapped, for example by the invoker's
		/// ParseBrowserResponse; transfer decides whether this wrapper owns the reference.
		/// </summary>
		internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Result () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle at this point means the Java object already exists and is bound to
			// this instance, so creating another one would be wrong.
			if (Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (Result)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			// The object is allocated first, SetHandle binds it to this managed instance, and only
			// then does FinishCreateInstance run the Java constructor. The Java constructor
			// therefore runs on an object already tied to this peer.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		static IntPtr id_ctor_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_enums_ResponseType_Lorg_json_JSONObject_Ljava_lang_String_;
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/paypal/android/sdk/onetouch/core/enums/ResponseType;Lorg/json/JSONObject;Ljava/lang/String;)V", "")]
		public unsafe Result (string environment, global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.ResponseType responseType, global::Org.Json.JSONObject response, string userEmail) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are turned into Java local references that stay valid only until the
			// finally block deletes them.
			IntPtr native_environment = JNIEnv.NewString (environment);
			IntPtr native_userEmail = JNIEnv.NewString (userEmail);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_environment);
				// responseType and response are Java objects, so they are passed by their existing
				// handles and not copied.
				__args [1] = new JValue (responseType);
				__args [2] = new JValue (response);
				__args [3] = new JValue (native_userEmail);
				if (GetType () != typeof (Result)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Lcom/paypal/android/sdk/onetouch/core/enums/ResponseType;Lorg/json/JSONObject;Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Lcom/paypal/android/sdk/onetouch/core/enums/ResponseType;Lorg/json/JSONObject;Ljava/lang/String;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_enums_ResponseType_Lorg_json_JSONObject_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_enums_ResponseType_Lorg_json_JSONObject_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Lcom/paypal/android/sdk/onetouch/core/enums/ResponseType;Lorg/json/JSONObject;Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_enums_ResponseType_Lorg_json_JSONObject_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Lcom_paypal_android_sdk_onetouch_core_enums_ResponseType_Lorg_json_JSONObject_Ljava_lang_String_, __args);
			} finally {
				// Runs whether or not construction throws, so the two string references never
				// outlive this constructor.
				JNIEnv.DeleteLocalRef (native_environment);
				JNIEnv.DeleteLocalRef (native_userEmail);
				// Keeps the wrappers passed by handle alive until the Java constructor has
				// finished using their references.
				global::System.GC.KeepAlive (responseType);
				global::System.GC.KeepAlive (response);
			}
		}

		static IntPtr id_ctor_Ljava_lang_Throwable_;
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe Result (global::Java.Lang.Throwable error) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (error);
				if (GetType () != typeof (Result)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/Throwable;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/Throwable;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_Throwable_ == IntPtr.Zero)
					id_ctor_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/Throwable;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_Throwable_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_Throwable_, __args);
			} finally {
				global::System.GC.KeepAlive (error);
			}
		}

		static IntPtr id_getError;
		public global::Java.Lang.Throwable Error {
			[global::Android.Runtime.Register ("getError", "()Ljava/lang/Throwable;", "GetGetErrorHandler")]
			get {
				if (id_getError == IntPtr.Zero)
					id_getError = JNIEnv.GetMethodID (class_ref, "getError", "()Ljava/lang/Throwable;");
				// Each read makes a new JNI call. A Java null returns null; otherwise it returns
				// the wrapper that GetObject resolves for the returned reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (JNIEnv.CallObjectMethod  (Handle, id_getError), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getResponse;
		public global::Org.Json.JSONObject Response {
			[global::Android.Runtime.Register ("getResponse", "()Lorg/json/JSONObject;", "GetGetResponseHandler")]
			get {
				if (id_getResponse == IntPtr.Zero)
					id_getResponse = JNIEnv.GetMethodID (class_ref, "getResponse", "()Lorg/json/JSONObject;");
				return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (JNIEnv.CallObjectMethod  (Handle, id_getResponse), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getResultType;
		public global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.ResultType ResultType {
			[global::Android.Runtime.Register ("getResultType", "()Lcom/paypal/android/sdk/onetouch/core/enums/ResultType;", "GetGetResultTypeHandler")]
			get {
				if (id_getResultType == IntPtr.Zero)
					id_getResultType = JNIEnv.GetMethodID (class_ref, "getResultType", "()Lcom/paypal/android/sdk/onetouch/core/enums/ResultType;");
				// ResultType is a Java enum object, so it comes back as a wrapped reference rather
				// than a managed enum value.
				return global::Java.Lang.Object.GetObject<global::Com.Paypal.Android.Sdk.Onetouch.Core.Enums.ResultType> (JNIEnv.CallObjectMethod  (Handle, id_getResultType), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_describeContents;
		[global::Android.Runtime.Register ("describeContents", "()I", "")]
		public int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			// Returns whatever int the Java describeContents implementation reports.
			return JNIEnv.CallIntMethod  (Handle, id_describeContents);
		}

		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (dest);
			// The Java signature takes a plain int (I), so the flags enum is cast to its
			// underlying value.
			__args [1] = new JValue ((int) flags);
			JNIEnv.CallVoidMethod (Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
			// Keeps the Parcel wrapper alive until Java has finished writing into it.
			global::System.GC.KeepAlive (dest);
		}

	}
}
