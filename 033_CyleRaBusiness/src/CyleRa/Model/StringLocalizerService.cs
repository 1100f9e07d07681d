/*
 * Resolves a small fixed set of UI string keys. The indexer calls GetString, which asks
 * GetModuleString for a value from the localizedStrings configuration section and, when that
 * yields null, falls back to built-in English text. The casing helpers are layered on the indexer,
 * and every lookup method is virtual, so a subclass can replace the configuration source or the
 * defaults.
 */
using System.Threading;

namespace CyleRa.Model
{
    public class StringLocalizerService : IStringLocalizerService
    {
        public const string Favorite = "favorite";
        public const string Favorites = "favorites";
        public const string ConvenienceFee = "convenienceFee";
        public const string DefaultCurrencySymbol = "defaultCurrencySymbol";
        public const string DefaultCurrencyCode = "defaultCurrencyCode";
        public const string ConvenienceFeeLabel = "convenienceFeeLabel";
        public const string WelcomeGeofenceNotificationDescription = "welcomeGeofenceNotificationDescription";

        public string this[string key] => GetString(key);

        /// <summary>
        /// Lowercases first because TextInfo.ToTitleCase leaves all-caps words unchanged; under the
        /// current thread's culture, a value of "CONVENIENCE FEE" becomes "Convenience Fee".
        /// </summary>
        public virtual string ToTitleCase(string key) => Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ToLower(key));

        /// <summary>
        /// string.ToLower() and ToUpper() follow the current culture's casing rules, so results can
        /// differ between cultures.
        /// </summary>
        public virtual string ToLower(string key) => this[key].ToLower();

        public virtual string ToUpper(string key) => this[key].ToUpper();

        protected virtual string GetString(string key)
        {
            var strResult = GetModuleString(key);

            // Only null triggers the defaults, so a key present in configuration with an empty
            // value returns empty rather than the built-in text. An unrecognised key ends at
            // string.Empty, never null.
            if (strResult == null)
            {
                switch (key)
                {
                    case StringLocalizerService.ConvenienceFeeLabel: return "Convenience Fee";
                    case StringLocalizerService.DefaultCurrencyCode: return "USD";
                    case StringLocalizerService.DefaultCurrencySymbol: return "$";
                    case StringLocalizerService.Favorite: return "Favorite";
                    case StringLocalizerService.Favorites: return "Favorites";
                    case StringLocalizerService.ConvenienceFee: return "Convenience Fee";
                    case StringLocalizerService.WelcomeGeofenceNotificationDescription: return 
                        "This is a SmartPlay enabled course! You can take advantage of no wait check-ins and on course ordering. Learn More...";
                }
                return string.Empty;
            }

            return strResult;
        }

        protected virtual string GetModuleString(string key)
        {
            var loc = CyleRaAppConfig.GetSection("localizedStrings");
            switch (key)
            {
                case StringLocalizerService.ConvenienceFeeLabel:
                    return loc[StringLocalizerService.ConvenienceFeeLabel];
                case StringLocalizerService.DefaultCurrencyCode:
                    return loc[StringLocalizerService.DefaultCurrencyCode];
                case StringLocalizerService.DefaultCurrencySymbol:
                    return loc[StringLocalizerService.DefaultCurrencySymbol];
                case StringLocalizerService.Favorite:
                    return loc[StringLocalizerService.Favorite];
                case StringLocalizerService.Favorites:
                    return loc[StringLocalizerService.Favorites];
                case StringLocalizerService.ConvenienceFee:
                    return loc[StringLocalizerService.ConvenienceFee];
                case StringLocalizerService.WelcomeGeofenceNotificationDescription:
                    // This key reads the configuration entry welcomeGeofence, not the name held in
                    // the constant.
                    return loc["welcomeGeofence"];
                default:
                    return null;
            }
        }

    }
}
