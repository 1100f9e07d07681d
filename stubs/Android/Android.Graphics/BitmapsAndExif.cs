// Stand-in for the Mono.Android members that the profile photo flow (079) uses: BitmapFactory's
// file decode with options, Matrix rotation and the rotated copy of a bitmap, Canvas.DrawRect,
// Drawable bounds, touch positions and actions, the compound drawables of a TextView, Uri's path
// and file URIs, ExifInterface (reads the orientation tag of a JPEG's EXIF block) and
// MediaStore's bitmap from a content URI. Only the members that the project's files call.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
    public partial class BitmapFactory
    {
        /// <summary>
        /// Reads the file; with InJustDecodeBounds only the size is set on the options (no bitmap),
        /// else the bitmap has the size divided by InSampleSize.
        /// </summary>
        public static Bitmap DecodeFile (string pathName, Options opts)
        {
            if (pathName == null || !System.IO.File.Exists (pathName))
                return null;
            var bytes = System.IO.File.ReadAllBytes (pathName);
            int width, height;
            if (!ReadSize (bytes, out width, out height))
                return null;
            if (opts != null) {
                opts.OutWidth = width;
                opts.OutHeight = height;
                if (opts.InJustDecodeBounds)
                    return null;
            }
            var sample = opts != null && opts.InSampleSize > 1 ? opts.InSampleSize : 1;
            return new Bitmap (width / sample, height / sample, bytes);
        }

        public static Bitmap DecodeFile (string pathName)
        {
            return DecodeFile (pathName, null);
        }

        [Register ("android/graphics/BitmapFactory$Options", DoNotGenerateAcw = true)]
        public partial class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }
    }

    [Register ("android/graphics/Matrix", DoNotGenerateAcw = true)]
    public partial class Matrix : Java.Lang.Object
    {
        /// <summary>The rotation the matrix holds, in degrees.</summary>
        public float Rotation { get; private set; }

        public bool PostRotate (float degrees)
        {
            Rotation = (Rotation + degrees) % 360f;
            return true;
        }
    }

    public sealed partial class Bitmap
    {
        /// <summary>
        /// A copy of the source area turned by the matrix: a quarter turn swaps width and height.
        /// The source's bytes carry over only when the whole image is copied unturned.
        /// </summary>
        public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var quarter = m != null && Math.Abs (m.Rotation) % 180f == 90f;
            var unchanged = (m == null || m.Rotation == 0f) && x == 0 && y == 0 && width == source.Width && height == source.Height;
            return new Bitmap (quarter ? height : width, quarter ? width : height, unchanged ? source.data : null);
        }
    }

    public partial class Canvas
    {
        public virtual void DrawRect (float left, float top, float right, float bottom, Paint paint)
        {
        }
    }

    public partial class Paint
    {
        public Color Color { get; set; }
    }

    public sealed partial class Rect
    {
        public int Width () { return Right - Left; }
        public int Height () { return Bottom - Top; }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable
    {
        public Android.Graphics.Rect Bounds { get; set; } = new Android.Graphics.Rect ();
    }
}

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public sealed partial class MotionEvent
    {
        /// <summary>A touch the host makes at a screen position.</summary>
        public static MotionEvent Obtain (MotionEventActions action, float rawX, float rawY)
        {
            return new MotionEvent (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { Action = action, RawX = rawX, RawY = rawY };
        }

        public MotionEventActions Action { get; private set; }
        public float RawX { get; private set; }
        public float RawY { get; private set; }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        /// <summary>Left, top, right and bottom drawables.</summary>
        public virtual Android.Graphics.Drawables.Drawable[] GetCompoundDrawables ()
        {
            return GetCompoundDrawablesRelative ();
        }
    }
}

namespace Android.Net
{
    public abstract partial class Uri
    {
        /// <summary>The path part, decoded; null for a URI without one.</summary>
        public virtual string Path {
            get {
                System.Uri parsed;
                var text = ToString ();
                if (System.Uri.TryCreate (text, UriKind.Absolute, out parsed))
                    return parsed.IsFile ? parsed.LocalPath : System.Uri.UnescapeDataString (parsed.AbsolutePath);
                return text.StartsWith ("/") ? text : null;
            }
        }

        public static Uri FromFile (Java.IO.File file)
        {
            return Parse (new System.Uri (file.AbsolutePath).AbsoluteUri);
        }
    }
}

namespace Android.Media
{
    /// <summary>The EXIF orientation values.</summary>
    public enum Orientation
    {
        Undefined = 0,
        Normal = 1,
        FlipHorizontal = 2,
        Rotate180 = 3,
        FlipVertical = 4,
        Transpose = 5,
        Rotate90 = 6,
        Transverse = 7,
        Rotate270 = 8,
    }

    /// <summary>Reads the orientation tag from a JPEG file's EXIF block.</summary>
    [Register ("android/media/ExifInterface", DoNotGenerateAcw = true)]
    public partial class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        readonly int orientation;

        public ExifInterface (string filename)
        {
            orientation = ReadOrientation (System.IO.File.ReadAllBytes (filename));
        }

        /// <summary>The tag's value as text, null when the file does not carry it.</summary>
        public virtual string GetAttribute (string tag)
        {
            return tag == TagOrientation && orientation > 0 ? orientation.ToString () : null;
        }

        static int ReadOrientation (byte[] b)
        {
            if (b.Length < 4 || b [0] != 0xFF || b [1] != 0xD8)
                return 0;
            int i = 2;
            while (i + 4 <= b.Length && b [i] == 0xFF) {
                int marker = b [i + 1];
                int size = (b [i + 2] << 8) | b [i + 3];
                if (marker == 0xE1 && i + 10 <= b.Length && b [i + 4] == 'E' && b [i + 5] == 'x' && b [i + 6] == 'i' && b [i + 7] == 'f')
                    return ReadTiffOrientation (b, i + 10, Math.Min (b.Length, i + 2 + size));
                if (marker == 0xDA)
                    break;
                i += 2 + size;
            }
            return 0;
        }

        static int ReadTiffOrientation (byte[] b, int tiff, int end)
        {
            if (tiff + 8 > end)
                return 0;
            bool little = b [tiff] == 'I';
            Func<int, int> u16 = p => little ? b [p] | (b [p + 1] << 8) : (b [p] << 8) | b [p + 1];
            Func<int, int> u32 = p => little ? u16 (p) | (u16 (p + 2) << 16) : (u16 (p) << 16) | u16 (p + 2);
            int ifd = tiff + u32 (tiff + 4);
            if (ifd + 2 > end)
                return 0;
            int count = u16 (ifd);
            for (int n = 0; n < count; n++) {
                int entry = ifd + 2 + n * 12;
                if (entry + 12 > end)
                    break;
                if (u16 (entry) == 0x0112)
                    return u16 (entry + 8);
            }
            return 0;
        }
    }
}

namespace Android.Provider
{
    public sealed partial class MediaStore
    {
        public sealed partial class Images
        {
            public sealed partial class Media
            {
                /// <summary>Decodes the image that a file URI names.</summary>
                public static Android.Graphics.Bitmap GetBitmap (Android.Content.ContentResolver cr, Android.Net.Uri url)
                {
                    var path = url?.Path;
                    var bitmap = path == null ? null : Android.Graphics.BitmapFactory.DecodeFile (path);
                    if (bitmap == null)
                        throw new Java.IO.FileNotFoundException ("No image at " + url);
                    return bitmap;
                }
            }
        }
    }
}

namespace Java.IO
{
    public partial class FileNotFoundException : IOException
    {
        public FileNotFoundException (string message) : base (message)
        {
        }
    }
}
