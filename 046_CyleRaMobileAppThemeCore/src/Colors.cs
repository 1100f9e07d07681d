/*
 * Gives app-wide access to themed colours through one colour theme resolved from the Splat service
 * locator. A theme type is registered first. The first successful read of ColorTheme resolves it
 * and caches the instance in a static field, and every named property goes through FromColor to
 * that cached theme. Registration has to happen before any colour is read, because a later
 * registration does not replace a theme that is already cached.
 */
using System;
using Splat;
using static CyleRa.Mobile.AppTheme.Core.Color;
using static CyleRa.Mobile.AppTheme.Core.ColorVariant;

namespace CyleRa.Mobile.AppTheme.Core
{
    public static class Colors
    {
        /// <summary>
        /// Filled on the first successful lookup. It stays null while no theme is registered, so
        /// those lookups are retried on the next read.
        /// </summary>
        private static IColorTheme colorTheme;

        public static void RegisterColorTheme(Type colorThemeType)
        {
            if (colorThemeType == null)
            {
                throw new ArgumentNullException(nameof(colorThemeType));
            }

            if (!typeof(IColorTheme).IsAssignableFrom(colorThemeType))
            {
                throw new ArgumentException(
                    $"`{colorThemeType.Name}` does not implement `{nameof(IColorTheme)}`");
            }

            // The factory builds a new instance through the public parameterless constructor each
            // time the locator resolves it. A type without such a constructor fails at resolution,
            // not here.
            Locator.CurrentMutable.Register(
                () => (IColorTheme)Activator.CreateInstance(colorThemeType),
                typeof(IColorTheme));
        }

        public static IColorTheme ColorTheme => colorTheme ?? (colorTheme = Locator.Current.GetService<IColorTheme>());
        
        /// <summary>
        /// Returns SplatColor.Empty when no theme is registered; the variant is passed to the theme
        /// as given.
        /// </summary>
        public static SplatColor FromColor(Color color, ColorVariant variant = Primary)
        {
            return ColorTheme?.GetColor(color, variant) ?? SplatColor.Empty;
        }

        /// <summary>
        /// Each property asks the theme on every access; only the theme instance itself is cached.
        /// </summary>
        public static SplatColor BrandPrimary => FromColor(Brand);
        public static SplatColor BrandSecondary => FromColor(Brand, Secondary);
        public static SplatColor BrandTertiary => FromColor(Brand, Tertiary);

        public static SplatColor TextDark => FromColor(Color.TextDark);
        public static SplatColor TextDarkSecondary => FromColor(Color.TextDark, Secondary);
        public static SplatColor TextDarkTertiary => FromColor(Color.TextDark, Tertiary);

        public static SplatColor TextLight => FromColor(Color.TextLight);
        public static SplatColor TextLightSecondary => FromColor(Color.TextLight, Secondary);
        public static SplatColor TextLightTertiary => FromColor(Color.TextLight, Tertiary);

        /// <summary>
        /// Accent roles carry no variant attribute and are read as Primary only.
        /// </summary>
        public static SplatColor Accent => FromColor(Color.Accent);
        public static SplatColor AccentDark => FromColor(Color.AccentDark);
        public static SplatColor AccentLight => FromColor(Color.AccentLight);

        public static SplatColor ControlNormal => FromColor(Color.ControlNormal);
        public static SplatColor ControlNormalSecondary => FromColor(Color.ControlNormal, Secondary);
        public static SplatColor ControlNormalTertiary => FromColor(Color.ControlNormal, Tertiary);

        public static SplatColor ControlActive => FromColor(Color.ControlActive);
        public static SplatColor ControlActiveSecondary => FromColor(Color.ControlActive, Secondary);
        public static SplatColor ControlActiveTertiary => FromColor(Color.ControlActive, Tertiary);

        public static SplatColor ControlDisabled => FromColor(Color.ControlDisabled);
        public static SplatColor ControlDisabledSecondary => FromColor(Color.ControlDisabled, Secondary);
        public static SplatColor ControlDisabledTertiary => FromColor(Color.ControlDisabled, Tertiary);

        public static SplatColor ControlTextNormal => FromColor(Color.ControlTextNormal);
        public static SplatColor ControlTextNormalSecondary => FromColor(Color.ControlTextNormal, Secondary);
        public static SplatColor ControlTextNormalTertiary => FromColor(Color.ControlTextNormal, Tertiary);

        public static SplatColor ControlTextDisabled => FromColor(Color.ControlTextDisabled);
        public static SplatColor ControlTextDisabledSecondary => FromColor(Color.ControlTextDisabled, Secondary);
        public static SplatColor ControlTextDisabledTertiary => FromColor(Color.ControlTextDisabled, Tertiary);
        
        public class NoRegisteredColorThemeException : Exception
        {
        }
    }
}
