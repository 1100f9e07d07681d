/*
 * Adapts the Akavache bitmap image service to Android by turning Splat bitmaps into Drawables, and
 * adds a marker attribute plus a class referencing the SQLite blob cache type.
 */
using System;
using Akavache;
using Android.Graphics.Drawables;
using Splat;

namespace CyleRa.Mobile.ImageServiceAkavache.Droid
{
    public class BitmapImageService : AkavacheBitmapImageService<Drawable>
    {

        protected override Drawable ToNative(IBitmap bitmap)
        {
           // Splat's Android ToNative extension does the conversion.
           return bitmap.ToNative();
        }

        public BitmapImageService()
        {
        }

    }

    public class PreserveAttribute : Attribute { }

    [Preserve]
    public static class LinkerPreserve
    {
        static LinkerPreserve() {
            // Any first use of this class throws, with the SQLite cache type's full name as the
            // message.
            throw new Exception (typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName);
        }
    }

}
