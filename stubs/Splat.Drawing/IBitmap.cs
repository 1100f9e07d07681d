// Stand-in for Splat.Drawing's bitmap interface (the served Splat package no longer carries the
// drawing types). Only the members that the project's files call.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Splat
{
    /// <summary>
    /// The encodings a bitmap can be saved in.
    /// </summary>
    public enum CompressedBitmapFormat
    {
        Png,
        Jpeg
    }

    /// <summary>
    /// A platform bitmap.
    /// </summary>
    public interface IBitmap : IDisposable
    {
        Task Save(CompressedBitmapFormat format, float quality, Stream target);
    }
}
