/*
 * Lets C# call a Java class's static methods for account authorization and for checking whether an
 * app is installed, through JNI. Each method looks up its own method ID once, by its JNI
 * signature, into a separate static field, so the two AuthorizeAccount overloads never share an
 * ID. Arguments go through a JValue array on the stack, and GC.KeepAlive keeps object wrappers
 * alive until Java returns. Only IsVenmoInstalled hands a value back: a Java boolean, read as a C#
 * bool.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Braintreepayments.Api {
  [global::Android.Runtime.Register ("com/braintreepayments/api/Venmo", DoNotGenerateAcw=true)]
  public partial class Venmo : global::Java.Lang.Object {
    /// <summary>
    /// Storage for the class reference. FindClass fills it on first use and class_ref returns it
    /// afterwards.
    /// </summary>
    internal static new IntPtr java_class_handle;
    internal static IntPtr class_ref {
      get {
        return JNIEnv.FindClass ("com/braintreepayments/api/Venmo", ref java_class_handle);
      }
    }

    /// <summary>
    /// Tells the Java.Lang.Object base which Java class and managed type this binding maps.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (Venmo); }
    }

    /// <summary>
    /// Wraps an existing Java reference. transfer says whether this wrapper takes over ownership.
    /// </summary>
    protected Venmo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    /// <summary>
    /// Cached ID of the Java no-argument constructor, used only when the exact type Venmo is built.
    /// </summary>
    static IntPtr id_ctor;
    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Venmo']/constructor[@name='Venmo' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public Venmo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // A handle already set means a Java peer exists for this instance, so no second one is
      // created.
      if (Handle != IntPtr.Zero)
        return;

      try {
        // A subclass gets a Java object of its own runtime type rather than plain Venmo.
        if (GetType () != typeof (Venmo)) {
          SetHandle (
              JNIEnv.StartCreateInstance (GetType (), "()V"),
              JniHandleOwnership.TransferLocalRef);
          JNIEnv.FinishCreateInstance (Handle, "()V");
          return;
        }

        if (id_ctor == IntPtr.Zero)
          id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
        // SetHandle takes ownership of the new local reference through TransferLocalRef.
        SetHandle (
            JNIEnv.StartCreateInstance (class_ref, id_ctor),
            JniHandleOwnership.TransferLocalRef);
        JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
      } finally {
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Venmo']/method[@name='authorizeAccount' and count(parameter)=1 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment']]"
    [Register ("authorizeAccount", "(Lcom/braintreepayments/api/BraintreeFragment;)V", "")]
    public static unsafe void AuthorizeAccount (global::Com.Braintreepayments.Api.BraintreeFragment fragment)
    {
      // One-argument overload: Java receives only the fragment, under the signature without the
      // boolean.
      if (id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_ == IntPtr.Zero)
        id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_ = JNIEnv.GetStaticMethodID (class_ref, "authorizeAccount", "(Lcom/braintreepayments/api/BraintreeFragment;)V");
      JValue* __args = stackalloc JValue [1];
      __args [0] = new JValue (fragment);
      JNIEnv.CallStaticVoidMethod  (class_ref, id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_, __args);
      GC.KeepAlive (fragment);
    }

    static IntPtr id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_;

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Venmo']/method[@name='authorizeAccount' and count(parameter)=2 and parameter[1][@type='com.braintreepayments.api.BraintreeFragment'] and parameter[2][@type='boolean']]"
    [Register ("authorizeAccount", "(Lcom/braintreepayments/api/BraintreeFragment;Z)V", "")]
    public static unsafe void AuthorizeAccount (global::Com.Braintreepayments.Api.BraintreeFragment fragment, bool vault)
    {
      // "Z" in the signature is a Java boolean. vault goes in as a primitive value, so unlike the
      // fragment it needs no KeepAlive.
      if (id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_Z == IntPtr.Zero)
        id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_Z = JNIEnv.GetStaticMethodID (class_ref, "authorizeAccount", "(Lcom/braintreepayments/api/BraintreeFragment;Z)V");
      JValue* __args = stackalloc JValue [2];
      __args [0] = new JValue (fragment);
      __args [1] = new JValue (vault);
      JNIEnv.CallStaticVoidMethod  (class_ref, id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_Z, __args);
      GC.KeepAlive (fragment);
    }

    static IntPtr id_authorizeAccount_Lcom_braintreepayments_api_BraintreeFragment_Z;

    // Metadata.xml XPath method reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='Venmo']/method[@name='isVenmoInstalled' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
    [Register ("isVenmoInstalled", "(Landroid/content/Context;)Z", "")]
    public static unsafe bool IsVenmoInstalled (global::Android.Content.Context context)
    {
      // Takes an Android Context and returns the boolean result of the Java call, the only value
      // in this class passed back to C#.
      if (id_isVenmoInstalled_Landroid_content_Context_ == IntPtr.Zero)
        id_isVenmoInstalled_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "isVenmoInstalled", "(Landroid/content/Context;)Z");
      JValue* __args = stackalloc JValue [1];
      __args [0] = new JValue (context);
      // The result is stored first and returned only after KeepAlive, so context stays reachable
      // until Java has finished with it.
      bool __ret = JNIEnv.CallStaticBooleanMethod  (class_ref, id_isVenmoInstalled_Landroid_content_Context_, __args);
      GC.KeepAlive (context);
      return __ret;
    }

    static IntPtr id_isVenmoInstalled_Landroid_content_Context_;
  }
}
