/*
 * Carries two purchase flags across an Android Parcel by writing each bool as an int, and rebuilds
 * the object through the exported CREATOR. WriteToParcel and CreateFromParcel must keep the same
 * field order.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace CyleRa.Checkout.Droid.Model
{
  public class CheckoutPurchasesParcelable : Java.Lang.Object, IParcelable
  {
    public bool IsTeeTimePurchased { get; set; }

    public bool IsVipPurchased { get; set; }

    [ExportField("CREATOR")]
    public static CheckoutPurchasesParcelableCreator InitializeCreator()
    {
      return new CheckoutPurchasesParcelableCreator();
    }

    public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
    {
      dest.WriteInt(IsTeeTimePurchased ? 1 : 0);
      dest.WriteInt(IsVipPurchased ? 1 : 0);
    }

    public int DescribeContents() => 0;
  }

  public class CheckoutPurchasesParcelableCreator : Java.Lang.Object, IParcelableCreator
  {
    public Java.Lang.Object CreateFromParcel(Parcel source)
    {
      // Reads the ints in write order, tee time first, and reads any nonzero value back as true.
      return new CheckoutPurchasesParcelable
      {
        IsTeeTimePurchased = source.ReadInt() == 0 ? false : true,
        IsVipPurchased = source.ReadInt() == 0 ? false : true,
      };
    }

    public Java.Lang.Object[] NewArray(int size) => new CheckoutPurchasesParcelable[size];
  }
}
