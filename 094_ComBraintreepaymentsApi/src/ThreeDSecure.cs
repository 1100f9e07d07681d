/*
 * Lets C# call a Java class's static methods and read or write one static Java boolean field
 * through JNI. Each member first gets the Java class through class_ref, then looks up its field or
 * method ID once and keeps it in a static field, so later calls skip the lookup. Arguments are
 * packed into a JValue array on the stack. Managed strings become Java local references that are
 * deleted after the call. GC.KeepAlive keeps the managed wrappers reachable until Java returns.
 * None of the methods return a value to C#.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Braintreepayments.Api {
  [global::Android.Runtime.Register ("com/braintreepayments/api/ThreeDSecure", DoNotGenerateAcw=true)]
  public partial class ThreeDSecure : global::Java.Lang.Object {
    /// <summary>
    /// Storage for the Java class reference. FindClass fills it on first use and hands back the
    /// stored value after that, so the class is looked up by name only once. The new modifier hides
    /// the field of the same name in the base class.
    /// </summary>
    internal static new IntPtr java_class_handle;
    internal static IntPtr class_ref {
      get {
        return JNIEnv.FindClass ("com/braintreepayments/api/ThreeDSecure", ref java_class_handle);
      }
    }

    /// <summary>
    /// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and which
    /// managed type this binding maps. This lets the base tell a plain ThreeDSecure apart from a
    /// managed subclass.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (ThreeDSecure); }
    }

    /// <summary>
    /// Wraps a Java object reference that already exists. transfer decides whether this wrapper
    /// takes over that reference or leaves it with the caller.
    /// </summary>
    protected ThreeDSecure (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    /// <summary>
    /// Reads and writes the Java static field sWebViewOverride directly. "Z" is the JNI signature
    /// for boolean. The getter and setter share one cached field ID, so whichever runs first does
    /// the lookup.
    /// </summary>
    [global::Android.Runtime.Register ("sWebViewOverride")]
    protected static bool SWebViewOverride {
      get {
        if (id_sWebViewOverride_Z == IntPtr.Zero)
          id_sWebViewOverride_Z = JNIEnv.GetStaticFieldID (class_ref, "sWebViewOverride", "Z");
        return JNIEnv.GetStaticBooleanField (class_ref, id_sWebViewOverride_Z);
      }

      set {
        if (id_sWebViewOverride_Z == IntPtr.Zero)
          id_sWebViewOverride_Z = JNIEnv.GetStaticFieldID (class_ref, "sWebViewOverride", "Z");
        JNIEnv.SetStaticField (class_ref, id_sWebViewOverride_Z, value);
      }
    }
    /// <summary>
    /// Field ID shared by the getter and setter. IntPtr.Zero means it has not been looked up yet.
    /// </summary>
    static IntPtr id_sWebViewOverride_Z;

    /// <summary>
    /// Cached ID of the Java no-argument constructor. It is used only when the object being built
    /// is exactly ThreeDSecure.
    /// </summary>
    static IntPtr id_ctor;
    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='ThreeDSecure']/constructor[@name='ThreeDSecure' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public ThreeDSecure () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // If a handle is already set when the body runs, a Java peer already exists for this
      // instance. Creating another would leave two Java objects behind one wrapper.
      if (Handle != IntPtr.Zero)
        return;

      try {
        // For a managed subclass, the Java object is created from the runtime type returned by
        // GetType. This makes the Java object match the subclass rather than plain ThreeDSecure.
        if (GetType () != typeof (ThreeDSecure)) {
          SetHandle (
              JNIEnv.StartCreateInstance (GetType (), "()V"),
              JniHandleOwnership.TransferLocalRef);
          JNIEnv.FinishCreateInstance (Handle, "()V");
          return;
        }

        // Exact type: look up the constructor ID once and reuse it on later constructions.
        if (id_ctor == IntPtr.Zero)
          id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
        // TransferLocalRef hands the new local reference to SetHandle, which takes ownership of
        // it, so it is not deleted here.
        SetHandle (
            JNIEnv.StartCreateInstance (class_ref, id_ctor),
            JniHandleOwnership.TransferLocalRef);
        JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
      } finally {
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='ThreeDSecure']/method[@name='onActivityResult' and count(parameter)=3 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='int'] and parameter[3][@type='android.content.Intent']]"
    [Register ("onActivityResult", "(Lcom/braintreepayments/api/BraintreeFragment;ILandroid/content/Intent;)V", "")]
    protected static unsafe void OnActivityResult (global::Com.Braintreepayments.Api.BraintreeFragment fragment, int resultCode, global::Android.Content.Intent data)
    {
      // Protected and static, so only subclasses can call it. It passes the fragment, result code
      // and intent unchanged to the Java static method.
      if (id_onActivityResult_Lcom_braintreepayments_api_BraintreeFragment_ILandroid_content_Intent_ == IntPtr.Zero)
        id_onActivityResult_Lcom_braintreepayments_api_BraintreeFragment_ILandroid_content_Intent_ = JNIEnv.GetStaticMethodID (class_ref, "onActivityResult", "(Lcom/braintreepayments/api/BraintreeFragment;ILandroid/content/Intent;)V");
      // Three slots, in the order of the Java signature: fragment, int result code, intent.
      // stackalloc puts the array on the stack, which is why the method is unsafe.
      JValue* __args = stackalloc JValue [3];
      __args [0] = new JValue (fragment);
      __args [1] = new JValue (resultCode);
      __args [2] = new JValue (data);
      JNIEnv.CallStaticVoidMethod  (class_ref, id_onActivityResult_Lcom_braintreepayments_api_BraintreeFragment_ILandroid_content_Intent_, __args);
      // Keeps the wrappers reachable until the call has returned. Without this, the collector
      // could finalize them while Java still uses their handles.
      GC.KeepAlive (fragment);
      GC.KeepAlive (data);
    }

    /// <summary>
    /// Cached method ID for onActivityResult. IntPtr.Zero means it has not been looked up yet.
    /// </summary>
    static IntPtr id_onActivityResult_Lcom_braintreepayments_api_BraintreeFragment_ILandroid_content_Intent_;

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='ThreeDSecure']/method[@name='performVerification' and count(parameter)=3 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.CardBuilder'] and parameter[3][@type='java.lang.String']]"
    [Register ("performVerification", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/CardBuilder;Ljava/lang/String;)V", "")]
    public static unsafe void PerformVerification (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.CardBuilder cardBuilder, string amount)
    {
      // The card builder is passed by its existing Java handle. Only the amount string needs
      // converting.
      if (id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_CardBuilder_Ljava_lang_String_ == IntPtr.Zero)
        id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_CardBuilder_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "performVerification", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/CardBuilder;Ljava/lang/String;)V");
      // NewString creates a Java local reference that this method owns. That is why it is deleted
      // in finally, even when the Java call throws.
      IntPtr native_amount = JNIEnv.NewString (amount);
      try {
        JValue* __args = stackalloc JValue [3];
        __args [0] = new JValue (fragment);
        __args [1] = new JValue (cardBuilder);
        __args [2] = new JValue (native_amount);
        JNIEnv.CallStaticVoidMethod (class_ref, id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_CardBuilder_Ljava_lang_String_, __args);
      } finally {
        // Deleting the local reference here stops repeated calls from filling the JNI local
        // reference table.
        JNIEnv.DeleteLocalRef (native_amount);
        // amount needs no KeepAlive, because Java received the string object built by NewString,
        // not the managed string.
        GC.KeepAlive (fragment);
        GC.KeepAlive (cardBuilder);
      }
    }

    static IntPtr id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_CardBuilder_Ljava_lang_String_;

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='ThreeDSecure']/method[@name='performVerification' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.ThreeDSecureRequest']]"
    [Register ("performVerification", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/ThreeDSecureRequest;)V", "")]
    public static unsafe void PerformVerification (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.ThreeDSecureRequest request)
    {
      // Both arguments are wrappers that already hold Java handles. Nothing is converted, no local
      // reference needs deleting, and so no try/finally is needed.
      if (id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_ThreeDSecureRequest_ == IntPtr.Zero)
        id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_ThreeDSecureRequest_ = JNIEnv.GetStaticMethodID (class_ref, "performVerification", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/ThreeDSecureRequest;)V");
      JValue* __args = stackalloc JValue [2];
      __args [0] = new JValue (fragment);
      __args [1] = new JValue (request);
      JNIEnv.CallStaticVoidMethod  (class_ref, id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_ThreeDSecureRequest_, __args);
      GC.KeepAlive (fragment);
      GC.KeepAlive (request);
    }

    /// <summary>
    /// Cached ID for the request overload. It is kept apart from the other overloads because each
    /// JNI signature has its own ID.
    /// </summary>
    static IntPtr id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_ThreeDSecureRequest_;

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='ThreeDSecure']/method[@name='performVerification' and count(parameter)=3 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
    [Register ("performVerification", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;Ljava/lang/String;)V", "")]
    public static unsafe void PerformVerification (global::Com.Braintreepayments.Api.BraintreeFragment fragment, string nonce, string amount)
    {
      // This overload differs from the card-builder one only in its second parameter, a Java
      // String, so it keeps its own cached method ID.
      if (id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
        id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "performVerification", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;Ljava/lang/String;)V");
      // Both strings become local references before the try block, and both are deleted in finally
      // after the call.
      IntPtr native_nonce = JNIEnv.NewString (nonce);
      IntPtr native_amount = JNIEnv.NewString (amount);
      try {
        JValue* __args = stackalloc JValue [3];
        __args [0] = new JValue (fragment);
        __args [1] = new JValue (native_nonce);
        __args [2] = new JValue (native_amount);
        JNIEnv.CallStaticVoidMethod  (class_ref, id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_Ljava_lang_String_, __args);
      } finally {
        JNIEnv.DeleteLocalRef (native_nonce);
        JNIEnv.DeleteLocalRef (native_amount);
        // Only fragment needs KeepAlive, since nonce and amount reached Java as the strings
        // created above.
        GC.KeepAlive (fragment);
      }
    }

    /// <summary>
    /// Cached ID for the nonce-and-amount overload.
    /// </summary>
    static IntPtr id_performVerification_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_Ljava_lang_String_;
  }
}
