/*
 * Sets three base colors and replaces the light accent with the fixed AccentLight constant, so the
 * base Lighten step is skipped. The dark accent still derives from DorvanexGreen. The private
 * accentLightColor hides the base field of the same name.
 */
using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class TorleZoGolfTheme : BaseColorTheme
    {
        protected override uint BaseColorPrimary => DorvanexGreen;
        protected override uint BaseColorSecondary => DorvanexBlueGreen;
        protected override uint BaseColorTertiary => HotDealsOrange;

        public static readonly uint DorvanexGreen = 0xFF7DA429;
        public static readonly uint DorvanexBlueGreen = 0xFF1A7354;
        public static readonly uint HotDealsOrange = 0xFFF5A623;
        public static readonly uint AccentLight = 0xFF7DA42E;

        private uint? accentLightColor;
        protected override uint AccentLightColor => accentLightColor ?? (accentLightColor = AccentLight).Value;
    }
}
