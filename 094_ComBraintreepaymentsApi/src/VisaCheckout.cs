/*
 * Lets C# create instances of a Java class through JNI; only a no-argument constructor is exposed.
 * The constructor builds the Java peer from the exact class, using a cached constructor ID, or
 * from a subclass's runtime type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Braintreepayments.Api {
  [global::Android.Runtime.Register ("com/braintreepayments/api/VisaCheckout", DoNotGenerateAcw=true)]
  public partial class VisaCheckout : global::Java.Lang.Object {
    internal static new IntPtr java_class_handle;
    internal static IntPtr class_ref {
      get {
        return JNIEnv.FindClass ("com/braintreepayments/api/VisaCheckout", ref java_class_handle);
      }
    }

    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
      get { return typeof (VisaCheckout); }
    }

    protected VisaCheckout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    /// <summary>
    /// Looked up once on the first construction of the exact type, then reused.
    /// </summary>
    static IntPtr id_ctor;
    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.braintreepayments.api']/class[@name='VisaCheckout']/constructor[@name='VisaCheckout' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public VisaCheckout () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // If a handle is already set, a Java peer exists and nothing more is created.
      if (Handle != IntPtr.Zero)
        return;

      try {
        // Subclasses are created from their own runtime type, so the Java object matches the
        // managed subclass and not VisaCheckout.
        if (GetType () != typeof (VisaCheckout)) {
          SetHandle (
              JNIEnv.StartCreateInstance (GetType (), "()V"),
              JniHandleOwnership.TransferLocalRef);
          JNIEnv.FinishCreateInstance (Handle, "()V");
          return;
        }

        if (id_ctor == IntPtr.Zero)
          id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
        // TransferLocalRef lets SetHandle take ownership of the new local reference.
        SetHandle (
            JNIEnv.StartCreateInstance (class_ref, id_ctor),
            JniHandleOwnership.TransferLocalRef);
        JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
      } finally {
      }
    }
  }
}
