/*
 * Supplies the ElreLix palette to BaseColorPaletteTheme. Primary and tertiary share one dark RGB
 * value, and secondary and accent share the other. Each color is made on first read and cached in
 * a protected nullable field that a subclass can preset.
 */
using System.Drawing;
using CyleRa.Mobile.AppTheme.Themes.Ext;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class ElreLixTheme : BaseColorPaletteTheme
    {
        protected Color? primary;
        protected override Color Primary => 
            primary ?? (primary = Color.FromArgb(14, 14, 14)).Value;

        protected Color? secondary;
        protected override Color Secondary => 
            secondary ?? (secondary = Color.FromArgb(240, 101, 48)).Value;

        protected Color? tertiary;
        protected override Color Tertiary => 
            tertiary ?? (tertiary = Color.FromArgb(14, 14, 14)).Value;

        protected Color? accent;
        protected override Color? Accent => 
            accent ?? (accent = Color.FromArgb(240, 101, 48));
    }
}
