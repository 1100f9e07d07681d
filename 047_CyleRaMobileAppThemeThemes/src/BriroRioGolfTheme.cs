/*
 * Supplies the BriroRio golf palette to BaseColorPaletteTheme as opaque System.Drawing colors,
 * since FromArgb gets no alpha. Each color is built once and cached in its nullable field, and
 * Accent is given a value.
 */
using System.Drawing;
using CyleRa.Mobile.AppTheme.Themes.Ext;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public class BriroRioGolfTheme : BaseColorPaletteTheme
    {
        protected Color? primary;
        protected override Color Primary => primary ?? (Color)(primary = Color.FromArgb(12, 49, 100));

        protected Color? secondary;
        protected override Color Secondary => secondary ?? (Color)(secondary = Color.FromArgb(108, 131, 160));

        protected Color? tertiary;
        protected override Color Tertiary => tertiary ?? (Color)(tertiary = Color.FromArgb(47, 103, 155));

        protected Color? accent;
        protected override Color? Accent => accent ?? (Color)(accent = Color.FromArgb(128, 156, 66));
    }
}
