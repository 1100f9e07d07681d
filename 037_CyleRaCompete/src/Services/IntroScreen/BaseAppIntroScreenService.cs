/*
 * Detects first install by storing a fixed marker in a platform cache that subclasses implement,
 * and declares the platform notification-permission request.
 */
using CyleRa.Compete.Services.GraphApi.Interfaces;
using System;

namespace CyleRa.Compete.Services.IntroScreen
{
    public abstract class BaseAppIntroScreenService : IAppIntroScreenService
    {
        private const string FirstInstallKey = "GnCompete-559728a6-e29b-4169-8fdf-ba0e4deb496a";

        /// <summary>
        /// Re-read from the cache on every access, so it stays true until SetFirstInstall has
        /// stored the key.
        /// </summary>
        public bool IsFirstInstall => GetFirstInstall();

        public abstract void RequestNotificationPermissions(Action callBack, Action<Exception> onError);

        protected virtual bool GetFirstInstall()
        {
            var cachedKey = ReadCachedKey(FirstInstallKey);
            // The key also serves as its stored value; any other cached value, including none,
            // counts as a first install.
            return cachedKey != FirstInstallKey;
        }

        public void SetFirstInstall() => SaveKeyInCache(FirstInstallKey);

        protected abstract void SaveKeyInCache(string firstInstallKey);

        protected abstract string ReadCachedKey(string firstInstallKey);

    }
}
