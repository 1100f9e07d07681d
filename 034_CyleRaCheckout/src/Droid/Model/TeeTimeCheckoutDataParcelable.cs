/*
 * Packs tee-time checkout input (facility, rate, player count, guest contact) into an Android
 * Parcel and rebuilds it through the exported CREATOR. Parcel data carries no field names, so the
 * write sequence and the read sequence must match exactly. A new field has to be added at the same
 * spot in both.
 */
using System;
using Android.Runtime;
using Android.OS;
using Java.Interop;

namespace CyleRa.Checkout.Droid.Model
{
  public class TeeTimeCheckoutDataParcelable : Java.Lang.Object, IParcelable
  {
    public int FacilityId { get; set; }

    public long TeeTimeRateId { get; set; }

    public int PlayerCount { get; set; }

    public string GuestEmailAddress { get; set; }

    public string GuestPhoneNumber { get; set; }

    [ExportField("CREATOR")]
    public static TeeTimeCheckoutDataParcelableCreator InitializeCreator()
    {
      return new TeeTimeCheckoutDataParcelableCreator();
    }

    public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
    {
      dest.WriteInt(FacilityId);
      dest.WriteLong(TeeTimeRateId);
      dest.WriteInt(PlayerCount);
      dest.WriteString(GuestEmailAddress);
      dest.WriteString(GuestPhoneNumber);
    }

    public int DescribeContents() => 0;
  }

  public class TeeTimeCheckoutDataParcelableCreator : Java.Lang.Object, IParcelableCreator
  {
    public Java.Lang.Object CreateFromParcel(Parcel source)
    {
      // Reads in the order WriteToParcel wrote: int, long, int, string, string. A mismatched read,
      // such as ReadInt for the rate, would shift every later field.
      return new TeeTimeCheckoutDataParcelable
      {
        FacilityId = source.ReadInt(),
        TeeTimeRateId = source.ReadLong(),
        PlayerCount = source.ReadInt(),
        GuestEmailAddress = source.ReadString(),
        GuestPhoneNumber = source.ReadString()
      };
    }

    public Java.Lang.Object[] NewArray(int size) => new TeeTimeCheckoutDataParcelable[size];
  }
}
