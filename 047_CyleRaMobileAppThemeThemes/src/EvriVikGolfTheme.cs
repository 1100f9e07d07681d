/*
 * Supplies the EvriVik golf palette to BaseColorPaletteTheme. Primary, tertiary and accent share
 * one dark RGB value, and secondary differs. Each color is created on first read and cached in a
 * protected nullable field, so a subclass can preset or replace it.
 */
using System.Drawing;
using CyleRa.Mobile.AppTheme.Themes.Ext;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class EvriVikGolfTheme : BaseColorPaletteTheme
    {
        protected Color? primary;
        protected override Color Primary => 
            primary ?? (primary = Color.FromArgb(28, 36, 31)).Value;

        protected Color? secondary;
        protected override Color Secondary => 
            secondary ?? (secondary = Color.FromArgb(227, 189, 50)).Value;

        protected Color? tertiary;
        protected override Color Tertiary => 
            tertiary ?? (tertiary = Color.FromArgb(28, 36, 31)).Value;

        protected Color? accent;
        protected override Color? Accent => 
            accent ?? (accent = Color.FromArgb(28, 36, 31));
    }
}
