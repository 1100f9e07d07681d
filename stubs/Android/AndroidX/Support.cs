// Stand-in for the Android support library v4 (Android.Support.V4.*) and AndroidX Core's rounded
// bitmap drawables: the members that the project's files call. A rounded drawable keeps its bitmap
// and whether it is circular; nothing is drawn.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;

namespace AndroidX.Core.Content
{
    public partial class ContextCompat
    {
        public static Android.Graphics.Drawables.Drawable GetDrawable (Context context, int id)
        {
            return context.Resources.GetDrawable (id);
        }
    }
}

namespace AndroidX.Core.Graphics.Drawable
{
    [Register ("androidx/core/graphics/drawable/RoundedBitmapDrawable", DoNotGenerateAcw = true)]
    public abstract partial class RoundedBitmapDrawable : Android.Graphics.Drawables.Drawable
    {
        internal RoundedBitmapDrawable (Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; private set; }

        public virtual bool Circular { get; set; }
    }

    [Register ("androidx/core/graphics/drawable/RoundedBitmapDrawableFactory", DoNotGenerateAcw = true)]
    public sealed partial class RoundedBitmapDrawableFactory : Java.Lang.Object
    {
        public static RoundedBitmapDrawable Create (Resources res, Bitmap src)
        {
            return new Rounded (src);
        }

        sealed class Rounded : RoundedBitmapDrawable
        {
            public Rounded (Bitmap bitmap) : base (bitmap)
            {
            }
        }
    }
}

namespace Android.Support.V4.Content
{
    public partial class ContextCompat : Java.Lang.Object
    {
        public static Android.Graphics.Drawables.Drawable GetDrawable (Context context, int id)
        {
            return AndroidX.Core.Content.ContextCompat.GetDrawable (context, id);
        }
    }
}

namespace Android.Support.V4.Graphics.Drawable
{
    public sealed partial class RoundedBitmapDrawableFactory : Java.Lang.Object
    {
        public static AndroidX.Core.Graphics.Drawable.RoundedBitmapDrawable Create (Resources res, Bitmap src)
        {
            return AndroidX.Core.Graphics.Drawable.RoundedBitmapDrawableFactory.Create (res, src);
        }
    }
}
