/*
 * Supplies notification code with the app name, avatar web URLs and a string cache backed by
 * Akavache's IBlobCache. Each call resolves its dependency from Locator when it runs instead of
 * holding it. Every cache method catches all exceptions, so callers never see cache errors: reads
 * return null, and writes and invalidations simply do nothing.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Compete.Bootstrapping;
using Cylera.Mobile.Notification.Model.Service;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Services
{
    public class NotificationGeneralProvider : INotificationGeneralProvider
    {
        public string AppName => "compete";

        public string GetUserImageUrl(string avatar)
        {
            // The avatar value goes straight to the photo repository, which builds the URL.
            return Locator.Get<IBitmapPhotoRepository>().GetPhotoWebUrl(avatar);
        }

        /// <summary>
        /// Null when the key is missing or the cache read fails.
        /// </summary>
        public async Task<string> GetCachedValueForKeyAsync(string key)
        {
            try
            {
                // GetObject yields an observable, and awaiting it takes its result. A missing key
                // raises KeyNotFoundException, which the catch turns into null.
                return await Locator.Get<IBlobCache>().GetObject<string>(key);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Without an expiration the value stays until it is invalidated. Write failures are
        /// dropped.
        /// </summary>
        public async Task SetCachedValueForKeyAsync(string key, string content, TimeSpan? expirationTime = null)
        {
            try
            {
                var cache = Locator.Get<IBlobCache>();
                if (expirationTime.HasValue)
                {
                    await cache.InsertObject(key, content, expirationTime.Value);
                }
                else
                {
                    await cache.InsertObject(key, content);
                }
            }
            catch
            {
            }
        }

        public async Task InvalidateCachedValueForKeyAsync(string key)
        {
            try
            {
                await Locator.Get<IBlobCache>().Invalidate(key);
            }
            catch
            {
            }
        }
    }
}
