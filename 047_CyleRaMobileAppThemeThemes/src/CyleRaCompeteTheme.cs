/*
 * Sets the three base colors of BaseColorTheme. Every other role uses the base defaults, so
 * AccentColor and the accents derived from it follow CompeteGreen.
 */
using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class CyleRaCompeteTheme : BaseColorTheme
    {
        protected override uint BaseColorPrimary => CompeteGreen;
        protected override uint BaseColorSecondary => CompeteGold;
        protected override uint BaseColorTertiary => 0xFF000000;

        public static readonly uint CompeteGreen = 0xFF203F43;
        public static readonly uint CompeteGold = 0xFFC7820F;
    }
}
