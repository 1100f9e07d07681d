using Android.Graphics;
using Android.Util;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Utils
{
    /// <summary>
    /// Bitmap cache whose size is counted in kilobytes, so the limit is a share of the memory the
    /// app may use.
    /// </summary>
    public class MemoryLimitedLruCache : LruCache
    {
        public MemoryLimitedLruCache(int maxSizeKb) : base(maxSizeKb)
        {
        }

        protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
        {
            return value is Bitmap bitmap ? bitmap.ByteCount / 1024 : 1;
        }
    }
}
