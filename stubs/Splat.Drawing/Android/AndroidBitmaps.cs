// Stand-in for Splat.Drawing's Android platform code (the served Splat package no longer carries
// the drawing types): the bitmap over an Android bitmap or drawable, the platform bitmap loader,
// and the ToNative/FromNative conversions. Only the members that the project's files call.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Splat
{
    /// <summary>
    /// An IBitmap over an Android drawable.
    /// </summary>
    internal sealed class DrawableBitmap : IBitmap
    {
        public DrawableBitmap(Drawable drawable)
        {
            Inner = drawable;
        }

        public Drawable Inner { get; private set; }

        public Task Save(CompressedBitmapFormat format, float quality, Stream target)
        {
            var bitmap = (Inner as BitmapDrawable)?.Bitmap;
            if (bitmap == null)
            {
                throw new InvalidOperationException("This bitmap has no image data to save");
            }

            var androidFormat = format == CompressedBitmapFormat.Jpeg ? Bitmap.CompressFormat.Jpeg : Bitmap.CompressFormat.Png;
            return Task.Run(() => bitmap.Compress(androidFormat, (int)(quality * 100), target));
        }

        public void Dispose()
        {
            Inner = null;
        }
    }

    /// <summary>
    /// Loads bitmaps through Android's BitmapFactory.
    /// </summary>
    internal sealed class PlatformBitmapLoader : IBitmapLoader
    {
        public Task<IBitmap> Load(Stream sourceStream, float? desiredWidth, float? desiredHeight)
        {
            return Task.Run(() =>
            {
                var bitmap = BitmapFactory.DecodeStream(sourceStream);
                if (bitmap == null)
                {
                    throw new IOException("Failed to load bitmap from source stream");
                }

                return bitmap.FromNative();
            });
        }

        public Task<IBitmap> LoadFromResource(string source, float? desiredWidth, float? desiredHeight)
        {
            throw new ArgumentException("No drawable resource is named " + source, nameof(source));
        }

        public IBitmap Create(float width, float height)
        {
            return Bitmap.CreateBitmap((int)width, (int)height, Bitmap.Config.Argb8888).FromNative();
        }
    }

    public static class BitmapMixins
    {
        public static Drawable ToNative(this IBitmap value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            return ((DrawableBitmap)value).Inner;
        }

        public static IBitmap FromNative(this Bitmap value)
        {
            return new DrawableBitmap(new BitmapDrawable(value));
        }

        public static IBitmap FromNative(this Drawable value)
        {
            return new DrawableBitmap(value);
        }
    }

    public static class ColorExtensions
    {
        public static Color ToNative(this SplatColor value)
        {
            return new Color(value.ToArgb());
        }

        public static SplatColor FromNative(this Color value)
        {
            return SplatColor.FromArgb(value.ToArgb());
        }
    }
}
