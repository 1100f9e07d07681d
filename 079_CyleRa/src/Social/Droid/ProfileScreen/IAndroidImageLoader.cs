/*
 * Two callbacks carry an image result: either a Uri paired with its Bitmap, or the Exception
 * raised.
 */
using System;
using Android.Graphics;
using Android.Net;

namespace CyleRa.Social.Droid.ProfileScreen
{
    public interface IAndroidImageLoader
    {
        void OnImageSelected(Android.Net.Uri uri, Bitmap bitmap);
        void OnImageError(Exception ex);
    }
}
