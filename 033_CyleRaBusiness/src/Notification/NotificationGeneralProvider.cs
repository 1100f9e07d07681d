/*
 * Gives notification code the app name, user avatar web URLs and a string key-value cache backed
 * by Akavache's local machine blob cache. Read, write and invalidate each await the cache call and
 * swallow any exception, so cache failures never reach callers. The Cache property is virtual, so
 * a subclass can supply another IBlobCache.
 */
using System.Threading.Tasks;
using Akavache;
using System.Reactive.Linq;
using Cylera.Mobile.Notification.Model.Service;
using CyleRa.Model;
using CyleRa.Social.Media;

namespace CyleRa.Business.Notifications
{
    /// <inheritdoc />
    public class NotificationGeneralProvider : INotificationGeneralProvider
    {
        #region Public Properties

        /// <inheritdoc />
        public string AppName => CyleraUiConstant.ApplicationName;

        #endregion

        #region Protected Properties

        /// <summary>
        /// The cache instance backing the cached value methods
        /// </summary>
        protected virtual IBlobCache Cache => BlobCache.LocalMachine;

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public string GetUserImageUrl(string avatar) => Locator.Get<IBitmapPhotoRepository>().GetPhotoWebUrl(avatar);

        #endregion
        
        #region Virtual Methods

        /// <inheritdoc />
        public virtual async Task<string> GetCachedValueForKeyAsync(
            string key)
        {
            // This stays null when the key is missing or the read throws, so callers must treat
            // null as a cache miss.
            string output = null;

            try
            {
                output = await Cache.GetObject<string>(key);
            }
            catch
            {
                // NO OP if read from cache fails.
            }

            return output;
        }

        /// <inheritdoc />
        public virtual async Task SetCachedValueForKeyAsync(
            string key,
            string content,
            System.TimeSpan? expirationTime = null)
        {
            try
            {
                // A null expirationTime uses the overload with no expiry. A value such as one hour
                // makes the entry expire an hour after the insert.
                if (expirationTime.HasValue)
                {
                    await Cache.InsertObject(key, content, expirationTime.Value);
                }
                else
                {
                    await Cache.InsertObject(key, content);
                }
            }
            catch
            {
                //No op if write to cache fails
            }
        }

        /// <inheritdoc />
        public virtual async Task InvalidateCachedValueForKeyAsync(string key)
        {
            try
            {
                // A failure here is ignored, so a later read may still return the old value.
                await Cache.Invalidate(key);
            }
            catch
            {
                // NO OP if cache invalidation fails.
            }
        }

        #endregion
    }
}
