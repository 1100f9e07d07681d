/*
 * Sets the three base colors from a set of public brand constants; the default accent is Green.
 */
using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class PrivoRaTheme : BaseColorTheme
    {
        protected override uint BaseColorPrimary => Green;
        protected override uint BaseColorSecondary => Gold;
        protected override uint BaseColorTertiary => Ruby;

        public static readonly uint Green = 0xFF125446;
        public static readonly uint Gold = 0xFF7C6628;
        public static readonly uint Beige = 0xFFDAD2C0;
        public static readonly uint Grey = 0xFFA7A7A7;
        public static readonly uint Sage = 0xFF98AA91;
        public static readonly uint Ruby = 0xFF531421;

        /// <summary>
        /// With the dark accent equal to AccentColor, the tertiary control text entry is Green as
        /// well, not a darkened shade.
        /// </summary>
        protected override uint AccentDarkColor => AccentColor;
    }
}
