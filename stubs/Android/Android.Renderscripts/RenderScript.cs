// Stand-in for Mono.Android's RenderScript (Android.Renderscripts) that Compete's sign-in overlay
// (038) uses to blur a snapshot of the screen behind it. The host's bitmaps hold no pixels, so the
// allocations carry the bitmap's size and the blur has nothing to change. Only the members the
// project's files call.
using System;
using Android.Content;
using Android.Graphics;

namespace Android.Renderscripts
{
    [Flags]
    public enum AllocationUsage
    {
        Script = 1,
    }

    public abstract class BaseObj : Java.Lang.Object
    {
        public bool IsDestroyed { get; private set; }

        public virtual void Destroy ()
        {
            IsDestroyed = true;
        }
    }

    public class RenderScript : BaseObj
    {
        RenderScript ()
        {
        }

        public static RenderScript Create (Context context) => new RenderScript ();
    }

    public class Element : BaseObj
    {
        public static Element U8_4 (RenderScript rs) => new Element ();
    }

    public class Type : BaseObj
    {
        internal Type (int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }
        public int Y { get; }
    }

    public class Allocation : BaseObj
    {
        public enum MipmapControl
        {
            MipmapNone = 0,
            MipmapFull = 1,
            MipmapOnSyncToTexture = 2,
        }

        Allocation (Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public static Allocation CreateFromBitmap (RenderScript rs, Bitmap bitmap, MipmapControl mips, AllocationUsage usage)
        {
            return new Allocation (new Type (bitmap.Width, bitmap.Height));
        }

        public static Allocation CreateTyped (RenderScript rs, Type type) => new Allocation (type);

        /// <summary>Copies the allocation into the bitmap (the host's bitmaps hold no pixels).</summary>
        public void CopyTo (Bitmap bitmap)
        {
        }
    }

    public class ScriptIntrinsicBlur : BaseObj
    {
        Allocation input;

        public float Radius { get; private set; } = 5;

        public static ScriptIntrinsicBlur Create (RenderScript rs, Element e) => new ScriptIntrinsicBlur ();

        public void SetInput (Allocation ain)
        {
            input = ain;
        }

        /// <summary>The blur radius, 0 (exclusive) to 25.</summary>
        public void SetRadius (float radius)
        {
            if (radius <= 0 || radius > 25)
                throw new Java.Lang.IllegalArgumentException ("Radius out of range (0 < r <= 25).");
            Radius = radius;
        }

        /// <summary>Blurs the input into the output (the host's allocations hold no pixels).</summary>
        public void ForEach (Allocation aout)
        {
            if (input == null)
                throw new Java.Lang.IllegalArgumentException ("Input not set.");
        }
    }
}
