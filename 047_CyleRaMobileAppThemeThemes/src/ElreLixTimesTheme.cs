/*
 * Keeps the base-color scheme but moves the control primary and the accent to ElreLixTimesBlue.
 * The derived dark and light accents, the active control primary and the tertiary control text
 * therefore follow that blue too. CyleRaBlue and CyleRaGreen here are separate fields from
 * CyleRaTheme's, with other values.
 */
using CyleRa.Mobile.AppTheme.Core;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class ElreLixTimesTheme : BaseColorTheme
    {
        protected override uint BaseColorPrimary => CyleRaBlue;
        protected override uint BaseColorSecondary => CyleRaGreen;
        protected override uint BaseColorTertiary => HotDealsOrange;

        protected override uint ControlNormalPrimary => ElreLixTimesBlue;
        protected override uint AccentColor => ElreLixTimesBlue;

        public static readonly uint CyleRaBlue = 0xFF0076BB;
        public static readonly uint CyleRaGreen = 0xFF55A618;
        public static readonly uint ElreLixTimesBlue = 0xFF2183EA;
        public static readonly uint HotDealsOrange = 0xFFF5A623;
    }
}
