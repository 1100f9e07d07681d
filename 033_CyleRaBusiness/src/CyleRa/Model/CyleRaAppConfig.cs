using System;
using System.Collections.Generic;
using System.Globalization;
using CyleRa.Business.Service;
using Microsoft.Extensions.Configuration;

namespace CyleRa.Model
{
    /// <summary>
    /// The app's own settings (application id, API address, facilities, features, localized
    /// strings), as the platform loads them from the app's configuration file before the
    /// constants that read them are first used.
    /// </summary>
    public static class CyleRaAppConfig
    {
        public static IConfiguration Configuration { get; set; }

        /// <summary>
        /// True while the app runs on what it has cached, without reaching the remote settings.
        /// </summary>
        public static bool OfflineConfig { get; set; }

        /// <summary>
        /// Null when the key is absent; an absent required key is also logged.
        /// </summary>
        public static string GetValue(string key, bool required = true)
        {
            var value = Configuration?[key];
            if (value == null && required)
            {
                ExceptionService.LogException(new KeyNotFoundException(key), nameof(CyleRaAppConfig), nameof(GetValue));
            }
            return value;
        }

        /// <summary>
        /// Null when the section is absent; an absent required section is also logged.
        /// </summary>
        public static IConfigurationSection GetSection(string key, bool required = false)
        {
            var section = Configuration?.GetSection(key);
            if (section != null && section.Exists())
            {
                return section;
            }
            if (required)
            {
                ExceptionService.LogException(new KeyNotFoundException(key), nameof(CyleRaAppConfig), nameof(GetSection));
            }
            return null;
        }

        public static T GetConfigValue<T>(T defaultValue, string key) => GetConfigValue(defaultValue, Configuration, key);

        /// <summary>
        /// The value under key in the given section, or defaultValue when it is absent or does not
        /// convert to T.
        /// </summary>
        public static T GetConfigValue<T>(T defaultValue, IConfiguration section, string key)
        {
            var value = section?[key];
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }
    }
}
