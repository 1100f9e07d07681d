using CyleRa.Model;
using Plugin.Settings;
using System;

namespace CyleRa.Business
{
    public static class AppCenterConfigs
    {
        /// <summary>
        /// Read from CyleRaAppCenter on every access and not cached.
        /// </summary>
        public static string AppCenterSecretKey => CyleRaAppCenter.SecretKey;

        public static void InitializeAppCenter(Action initializePlatform = null)
        {
        }
    }
}
