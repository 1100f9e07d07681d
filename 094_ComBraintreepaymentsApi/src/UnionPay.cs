/*
 * Lets C# call a Java class's static methods, which take a BraintreeFragment plus either a
 * UnionPay card builder or a card number string, and return nothing to C#. Each call gets the
 * class through class_ref and looks up its own method ID once into a static field. Arguments are
 * packed into a JValue array on the stack, and managed wrappers are kept alive until Java returns.
 * The card number is the only value converted; it becomes a Java local reference that is freed
 * after the call. The constructor builds the Java peer from the exact class or, for a subclass,
 * from its runtime type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Braintreepayments.Api {
  [global::Android.Runtime.Register ("com/braintreepayments/api/UnionPay", DoNotGenerateAcw=true)]
  public partial class UnionPay : global::Java.Lang.Object {
    /// <summary>
    /// Storage for the class reference. FindClass fills it on first use, and class_ref returns the
    /// stored value from then on.
    /// </summary>
    internal static new IntPtr java_class_handle;
    internal static IntPtr class_ref {
      get {
        return JNIEnv.FindClass ("com/braintreepayments/api/UnionPay", ref java_class_handle);
      }
    }

    /// <summary>
    /// Tells the Java.Lang.Object base which Java class and managed type this binding maps, so it
    /// can tell UnionPay apart from managed subclasses.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (UnionPay); }
    }

    /// <summary>
    /// Wraps an existing Java reference. transfer says whether this wrapper now owns that
    /// reference.
    /// </summary>
    protected UnionPay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    /// <summary>
    /// Cached ID of the Java no-argument constructor, used only when the type being built is
    /// exactly UnionPay.
    /// </summary>
    static IntPtr id_ctor;
    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='UnionPay']/constructor[@name='UnionPay' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public UnionPay () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A handle that is already set means a Java peer exists. Building another here would orphan
      // one of the two.
      if (Handle != IntPtr.Zero)
        return;

      try {
        // A subclass must get a Java object of its own runtime type, so the Java class is found
        // from GetType instead of class_ref.
        if (GetType () != typeof (UnionPay)) {
          SetHandle (
              JNIEnv.StartCreateInstance (GetType (), "()V"),
              JniHandleOwnership.TransferLocalRef);
          JNIEnv.FinishCreateInstance (Handle, "()V");
          return;
        }

        if (id_ctor == IntPtr.Zero)
          id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
        // TransferLocalRef passes the new local reference to SetHandle, which takes ownership of
        // it.
        SetHandle (
            JNIEnv.StartCreateInstance (class_ref, id_ctor),
            JniHandleOwnership.TransferLocalRef);
        JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
      } finally {
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='UnionPay']/method[@name='enroll' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.UnionPayCardBuilder']]"
    [Register ("enroll", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/UnionPayCardBuilder;)V", "")]
    public static unsafe void Enroll (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.UnionPayCardBuilder unionPayCardBuilder)
    {
      // Both arguments are wrappers with Java handles, so they go straight into the argument array
      // without conversion.
      if (id_enroll_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_UnionPayCardBuilder_ == IntPtr.Zero)
        id_enroll_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_UnionPayCardBuilder_ = JNIEnv.GetStaticMethodID (class_ref, "enroll", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/UnionPayCardBuilder;)V");
      JValue* __args = stackalloc JValue [2];
      __args [0] = new JValue (fragment);
      __args [1] = new JValue (unionPayCardBuilder);
      JNIEnv.CallStaticVoidMethod  (class_ref, id_enroll_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_UnionPayCardBuilder_, __args);
      // Keeps both wrappers reachable until Java returns, so their handles stay valid for the
      // whole call.
      GC.KeepAlive (fragment);
      GC.KeepAlive (unionPayCardBuilder);
    }

    static IntPtr id_enroll_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_UnionPayCardBuilder_;

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='UnionPay']/method[@name='fetchCapabilities' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='java.lang.String']]"
    [Register ("fetchCapabilities", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;)V", "")]
    public static unsafe void FetchCapabilities (global::Com.Braintreepayments.Api.BraintreeFragment fragment, string cardNumber)
    {
      // The card number is the only argument converted. Its Java string exists only for the length
      // of this call.
      if (id_fetchCapabilities_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_ == IntPtr.Zero)
        id_fetchCapabilities_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fetchCapabilities", "(Lcom/braintreepayments/api/BraintreeFragment;Ljava/lang/String;)V");
      // Creates a local reference that this method must free, so the call sits inside try/finally.
      IntPtr native_cardNumber = JNIEnv.NewString (cardNumber);
      try {
        JValue* __args = stackalloc JValue [2];
        __args [0] = new JValue (fragment);
        __args [1] = new JValue (native_cardNumber);
        JNIEnv.CallStaticVoidMethod (class_ref, id_fetchCapabilities_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_, __args);
      } finally {
        // Runs even if the Java call throws, so the local reference is always released. The
        // fragment stays alive until that point.
        JNIEnv.DeleteLocalRef (native_cardNumber);
        GC.KeepAlive (fragment);
      }
    }

    static IntPtr id_fetchCapabilities_Lcom_braintreepayments_api_BraintreeFragment_Ljava_lang_String_;

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='UnionPay']/method[@name='tokenize' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='com.braintreepayments.api.models.UnionPayCardBuilder']]"
    [Register ("tokenize", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/UnionPayCardBuilder;)V", "")]
    public static unsafe void Tokenize (global::Com.Braintreepayments.Api.BraintreeFragment fragment, global::Com.Braintreepayments.Api.Models.UnionPayCardBuilder unionPayCardBuilder)
    {
      // Same parameter types as Enroll, but a different Java method, so it keeps its own cached
      // ID. Sharing Enroll's ID would call the wrong Java method.
      if (id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_UnionPayCardBuilder_ == IntPtr.Zero)
        id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_UnionPayCardBuilder_ = JNIEnv.GetStaticMethodID (class_ref, "tokenize", "(Lcom/braintreepayments/api/BraintreeFragment;Lcom/braintreepayments/api/models/UnionPayCardBuilder;)V");
      JValue* __args = stackalloc JValue [2];
      __args [0] = new JValue (fragment);
      __args [1] = new JValue (unionPayCardBuilder);
      JNIEnv.CallStaticVoidMethod  (class_ref, id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_UnionPayCardBuilder_, __args);
      // Keeps the fragment and builder wrappers reachable until tokenize has returned.
      GC.KeepAlive (fragment);
      GC.KeepAlive (unionPayCardBuilder);
    }

    static IntPtr id_tokenize_Lcom_braintreepayments_api_BraintreeFragment_Lcom_braintreepayments_api_models_UnionPayCardBuilder_;
  }
}
