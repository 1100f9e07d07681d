/*
 * Lets a JSON string travel in a Bundle as a Parcelable. SerializationWrapper writes its single
 * string to the parcel, and SerializationWrapperCreator, exposed to Android as the static CREATOR
 * field, reads it back into a new wrapper.
 */
using System;
using Android.OS;
using Java.Interop;
using Java.Lang;
using CyleRa.CoursePlay.XForm;
using Xamarin.Forms;

namespace CyleRa.CoursePlay.Droid
{
    public class SerializationWrapper : Java.Lang.Object, IParcelable
    {
        public string SerializedObj { get; set; }

        public override string ToString () {
            return string.Format ("{0}", SerializedObj);
        }

        [ExportField ("CREATOR")]
        public static SerializationWrapperCreator InitializeCreator () {
            return new SerializationWrapperCreator ();
        }

        /// <summary>
        /// Writes exactly one string; CreateFromParcel must read that same single value back in the
        /// same order.
        /// </summary>
        public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) {
            dest.WriteString (SerializedObj);
        }

        public int DescribeContents () {
            return 0;
        }
    }

    public class SerializationWrapperCreator : Java.Lang.Object, IParcelableCreator {
        public Java.Lang.Object CreateFromParcel (Parcel source) {
            return new SerializationWrapper {
                SerializedObj = source.ReadString ()
            };
        }

        public Java.Lang.Object[] NewArray (int size) {
            return new Java.Lang.Object[size];
        }
    }
}
