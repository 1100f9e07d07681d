// Stand-in for Akavache's image extensions (BitmapImageMixin): an image is downloaded once, its
// bytes kept in the cache under its URL, and handed back as a bitmap of Splat's platform loader.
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
        /// set) and stores it with the given expiry; the platform loader makes the bitmap, at the
        /// desired size where it scales.
        /// </summary>
        public static IObservable<IBitmap> LoadImageFromUrl(this IBlobCache blobCache, string url, bool fetchAlways = false, float? desiredWidth = null, float? desiredHeight = null, DateTimeOffset? absoluteExpiration = null)
        {
            var bytes = fetchAlways
                ? Download(blobCache, url, absoluteExpiration)
                : blobCache.Get(url).Catch<byte[], KeyNotFoundException>(_ => Download(blobCache, url, absoluteExpiration));
            return bytes.SelectMany(data => Load(data, desiredWidth, desiredHeight));
        }

        public static IObservable<IBitmap> LoadImage(this IBlobCache blobCache, string key, float? desiredWidth = null, float? desiredHeight = null)
        {
            return blobCache.Get(key).SelectMany(data => Load(data, desiredWidth, desiredHeight));
        }

        static IObservable<IBitmap> Load(byte[] data, float? desiredWidth, float? desiredHeight)
        {
            return Observable.FromAsync(() => BitmapLoader.Current.Load(new MemoryStream(data), desiredWidth, desiredHeight));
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
}
