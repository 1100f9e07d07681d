/*
 * Supplies the DalreBex golf palette to BaseColorPaletteTheme. Primary, tertiary and accent share
 * one RGB value, while secondary differs. Each color is made on first read and cached in its
 * protected nullable field, which a subclass can preset.
 */
using System.Drawing;
using CyleRa.Mobile.AppTheme.Themes.Ext;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class DalreBexGolfTheme : BaseColorPaletteTheme
    {
        protected Color? primary;
        protected override Color Primary =>
            primary ?? (primary = Color.FromArgb(12, 73, 16)).Value;

        protected Color? secondary;
        protected override Color Secondary =>
            secondary ?? (secondary = Color.FromArgb(35, 35, 35)).Value;

        protected Color? tertiary;
        protected override Color Tertiary =>
            tertiary ?? (tertiary = Color.FromArgb(12, 73, 16)).Value;

        protected Color? accent;
        protected override Color? Accent =>
            accent ?? (accent = Color.FromArgb(12, 73, 16));
    }
}
