// Stand-in for Splat.Drawing's bitmap loader (the served Splat package no longer carries the
// drawing types). Only the members that the project's files call.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Splat
{
    /// <summary>
    /// Loads and creates platform bitmaps.
    /// </summary>
    public interface IBitmapLoader
    {
        Task<IBitmap> Load(Stream sourceStream, float? desiredWidth, float? desiredHeight);

        Task<IBitmap> LoadFromResource(string source, float? desiredWidth, float? desiredHeight);

        IBitmap Create(float width, float height);
    }

    /// <summary>
    /// Holds the platform's bitmap loader: Android's, until another is set.
    /// </summary>
    public static class BitmapLoader
    {
        private static IBitmapLoader current = new PlatformBitmapLoader();

        public static IBitmapLoader Current
        {
            get => current ?? throw new Exception("Could not find a default bitmap loader. This should never happen, your dependency resolver is broken");
            set => current = value;
        }
    }
}
