/*
 * Sets the three base colors from public constants. AccentColor defaults to CyleRaBlue, so the
 * dark and light accents and the tertiary control text derive from it.
 */
using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class CyleRaTheme : BaseColorTheme
    {
        protected override uint BaseColorPrimary => CyleRaBlue;
        protected override uint BaseColorSecondary => CyleRaGreen;
        protected override uint BaseColorTertiary => HotDealsOrange;

        public static readonly uint CyleRaBlue = 0xFF002F47;
        public static readonly uint CyleRaGreen = 0xFF1AAF4B;
        public static readonly uint HotDealsOrange = 0xFFF5A623;
    }
}
