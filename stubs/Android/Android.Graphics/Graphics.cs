// Stand-in for Mono.Android's Android.Graphics types: Color (an ARGB value), Bitmap (an image's
// size and encoded bytes), BitmapFactory, Canvas, RectF. Nothing is drawn. Only the members that
// the project's files call.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
    public partial struct Color
    {
        int color;

        public Color (int argb)
        {
            color = argb;
        }

        public Color (byte r, byte g, byte b) : this (r, g, b, (byte) 255)
        {
        }

        public Color (byte r, byte g, byte b, byte a)
        {
            color = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public byte A { get { return (byte) (color >> 24); } set { color = (color & 0x00FFFFFF) | (value << 24); } }
        public byte R { get { return (byte) (color >> 16); } }
        public byte G { get { return (byte) (color >> 8); } }
        public byte B { get { return (byte) color; } }

        public int ToArgb () { return color; }

        public static Color Argb (int alpha, int red, int green, int blue)
        {
            return new Color ((byte) red, (byte) green, (byte) blue, (byte) alpha);
        }

        public static Color Rgb (int red, int green, int blue)
        {
            return new Color ((byte) red, (byte) green, (byte) blue);
        }

        public static implicit operator int (Color c) { return c.color; }

        public static bool operator == (Color a, Color b) { return a.color == b.color; }
        public static bool operator != (Color a, Color b) { return a.color != b.color; }
        public override bool Equals (object obj) { return obj is Color c && c.color == color; }
        public override int GetHashCode () { return color; }
        public override string ToString () { return string.Format ("Color [A={0}, R={1}, G={2}, B={3}]", A, R, G, B); }

        public static Color Transparent { get { return new Color (0); } }
        public static Color Black { get { return new Color (unchecked ((int) 0xFF000000)); } }
        public static Color White { get { return new Color (unchecked ((int) 0xFFFFFFFF)); } }
        public static Color Gray { get { return new Color (unchecked ((int) 0xFF808080)); } }
        public static Color Green { get { return new Color (unchecked ((int) 0xFF008000)); } }
        public static Color Red { get { return new Color (unchecked ((int) 0xFFFF0000)); } }
    }

    [Register ("android/graphics/RectF", DoNotGenerateAcw = true)]
    public partial class RectF : Java.Lang.Object
    {
        public RectF ()
        {
        }

        public RectF (float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
        public float Width () { return Right - Left; }
        public float Height () { return Bottom - Top; }
    }

    [Register ("android/graphics/Canvas", DoNotGenerateAcw = true)]
    public partial class Canvas : Java.Lang.Object
    {
        public Canvas ()
        {
        }

        public Canvas (Bitmap bitmap)
        {
        }

        protected Canvas (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed partial class Bitmap : Java.Lang.Object
    {
        byte[] data;

        internal Bitmap (int width, int height, byte[] data)
        {
            Width = width;
            Height = height;
            this.data = data;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }

        public bool IsRecycled { get; private set; }

        public void Recycle ()
        {
            IsRecycled = true;
        }

        public static Bitmap CreateBitmap (int width, int height, Config config)
        {
            return new Bitmap (width, height, null);
        }

        /// <summary>Writes the image's bytes as they were decoded; a made bitmap has none.</summary>
        public bool Compress (CompressFormat format, int quality, Stream stream)
        {
            if (data == null)
                return false;
            stream.Write (data, 0, data.Length);
            return true;
        }

        [Register ("android/graphics/Bitmap$Config", DoNotGenerateAcw = true)]
        public sealed partial class Config : Java.Lang.Object
        {
            Config (string name)
            {
                Name = name;
            }

            public string Name { get; private set; }

            public static Config Argb8888 { get; } = new Config ("ARGB_8888");
        }

        [Register ("android/graphics/Bitmap$CompressFormat", DoNotGenerateAcw = true)]
        public sealed partial class CompressFormat : Java.Lang.Object
        {
            CompressFormat (string name)
            {
                Name = name;
            }

            public string Name { get; private set; }

            public static CompressFormat Png { get; } = new CompressFormat ("PNG");
            public static CompressFormat Jpeg { get; } = new CompressFormat ("JPEG");
        }
    }

    /// <summary>
    /// Reads an image's size from its PNG, GIF or JPEG header; anything else does not decode (null).
    /// </summary>
    [Register ("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
    public partial class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeStream (Stream stream)
        {
            if (stream == null)
                return null;
            var buffer = new MemoryStream ();
            stream.CopyTo (buffer);
            return DecodeByteArray (buffer.ToArray (), 0, (int) buffer.Length);
        }

        public static Bitmap DecodeByteArray (byte[] data, int offset, int length)
        {
            if (data == null)
                return null;
            var bytes = new byte [length];
            Array.Copy (data, offset, bytes, 0, length);
            int width, height;
            if (!ReadSize (bytes, out width, out height))
                return null;
            return new Bitmap (width, height, bytes);
        }

        static bool ReadSize (byte[] b, out int width, out int height)
        {
            width = height = 0;
            if (b.Length >= 24 && b [0] == 0x89 && b [1] == 'P' && b [2] == 'N' && b [3] == 'G') {
                width = (b [16] << 24) | (b [17] << 16) | (b [18] << 8) | b [19];
                height = (b [20] << 24) | (b [21] << 16) | (b [22] << 8) | b [23];
                return true;
            }
            if (b.Length >= 10 && b [0] == 'G' && b [1] == 'I' && b [2] == 'F') {
                width = b [6] | (b [7] << 8);
                height = b [8] | (b [9] << 8);
                return true;
            }
            if (b.Length >= 4 && b [0] == 0xFF && b [1] == 0xD8) {
                int i = 2;
                while (i + 9 < b.Length && b [i] == 0xFF) {
                    int marker = b [i + 1];
                    int size = (b [i + 2] << 8) | b [i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
                        height = (b [i + 5] << 8) | b [i + 6];
                        width = (b [i + 7] << 8) | b [i + 8];
                        return true;
                    }
                    i += 2 + size;
                }
            }
            return false;
        }
    }
}

namespace Android.Graphics.Drawables
{
    [Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public abstract partial class Drawable : Java.Lang.Object
    {
        protected Drawable ()
        {
        }

        protected Drawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
    public partial class BitmapDrawable : Drawable
    {
        public BitmapDrawable (Android.Content.Res.Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public BitmapDrawable (Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        protected BitmapDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public Bitmap Bitmap { get; private set; }
    }

    /// <summary>Fades from the first layer to the second; here the second shows at once.</summary>
    [Register ("android/graphics/drawable/TransitionDrawable", DoNotGenerateAcw = true)]
    public partial class TransitionDrawable : Drawable
    {
        public TransitionDrawable (Drawable[] layers)
        {
            Layers = layers;
        }

        protected TransitionDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public Drawable[] Layers { get; private set; }

        /// <summary>The layer that shows: the first until the transition starts.</summary>
        public Drawable Current { get { return Layers.Length == 0 ? null : Layers [transitioned ? Layers.Length - 1 : 0]; } }

        bool transitioned;

        public virtual void StartTransition (int durationMillis)
        {
            transitioned = true;
        }
    }
}
