// Stand-in for Akavache's image extensions (BitmapImageMixin): an image is downloaded once, its
// bytes kept in the cache under its URL, and handed back as a Splat bitmap.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Splat;

namespace Akavache
{
    public static class BitmapImageMixin
    {
        static readonly HttpClient http = new HttpClient();

        /// <summary>
        /// Reads the image under url from the cache, or downloads it (always, when fetchAlways is
        /// set) and stores it with the given expiry. desiredWidth and desiredHeight are kept on the
        /// bitmap for the platform to scale to.
        /// </summary>
        public static IObservable<IBitmap> LoadImageFromUrl(this IBlobCache blobCache, string url, bool fetchAlways = false, float? desiredWidth = null, float? desiredHeight = null, DateTimeOffset? absoluteExpiration = null)
        {
            var bytes = fetchAlways
                ? Download(blobCache, url, absoluteExpiration)
                : blobCache.Get(url).Catch<byte[], KeyNotFoundException>(_ => Download(blobCache, url, absoluteExpiration));
            return bytes.Select(data => (IBitmap)new CachedBitmap(data, desiredWidth, desiredHeight));
        }

        public static IObservable<IBitmap> LoadImage(this IBlobCache blobCache, string key, float? desiredWidth = null, float? desiredHeight = null)
        {
            return blobCache.Get(key).Select(data => (IBitmap)new CachedBitmap(data, desiredWidth, desiredHeight));
        }

        static IObservable<byte[]> Download(IBlobCache blobCache, string url, DateTimeOffset? absoluteExpiration)
        {
            return Observable.FromAsync(async () =>
            {
                var data = await http.GetByteArrayAsync(url).ConfigureAwait(false);
                await blobCache.Insert(url, data, absoluteExpiration);
                return data;
            });
        }
    }

    /// <summary>
    /// The encoded image as it was downloaded.
    /// </summary>
    public class CachedBitmap : IBitmap
    {
        public byte[] Data { get; }

        public float? Width { get; }

        public float? Height { get; }

        public CachedBitmap(byte[] data, float? width, float? height)
        {
            Data = data;
            Width = width;
            Height = height;
        }

        public Task Save(CompressedBitmapFormat format, float quality, Stream target)
        {
            return target.WriteAsync(Data, 0, Data.Length);
        }

        public void Dispose()
        {
        }
    }
}
