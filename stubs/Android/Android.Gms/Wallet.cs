// Stand-in for Google Play services' wallet (com.google.android.gms.wallet): the types that the
// binding parts name.
using System;
using Android.Runtime;

namespace Android.Gms.Wallet
{
    [Register ("com/google/android/gms/wallet/PaymentData", DoNotGenerateAcw = true)]
    public sealed partial class PaymentData : Java.Lang.Object
    {
        PaymentData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
