/*
 * Maps a requested Color and ColorVariant to a 32-bit ARGB value and returns it as a SplatColor.
 * Subclasses supply three base colors. From these and fixed ArgbUtil values the class builds a
 * three-entry table for each color role, and GetColor indexes that table by the sanitized variant.
 * The accents are single values, and the dark and light accents are derived from AccentColor. Each
 * table and accent is computed on first read and then cached on the instance, so later changes to
 * its inputs are not seen.
 */
using CyleRa.Mobile.AppTheme.Core;
using Splat;

namespace CyleRa.Mobile.AppTheme.Themes
{
    public abstract class BaseColorTheme : IColorTheme
    {
        /// <summary>
        /// Base colors are ARGB literals such as 0xFF002F47. They feed BrandColors and
        /// ControlNormalPrimary/Secondary, and through BaseColorPrimary they also feed the default
        /// AccentColor.
        /// </summary>
        protected abstract uint BaseColorPrimary { get; }
        protected abstract uint BaseColorSecondary { get; }
        protected abstract uint BaseColorTertiary { get; }

        private uint[] brandColors;
        /// <summary>
        /// Entries run primary, secondary, tertiary, matching the variant index GetColor reads.
        /// Every table here keeps that three-entry order.
        /// </summary>
        protected virtual uint[] BrandColors => 
            brandColors ?? (brandColors = new[]
                {
                    BaseColorPrimary,
                    BaseColorSecondary,
                    BaseColorTertiary
                });

        private uint[] labelLightColors;
        /// <summary>
        /// The light and dark label tables differ only in the first GetArgbFromWhite argument, 1
        /// versus 0. The second argument steps 0.96, 0.75, 0.54 across the variants.
        /// </summary>
        protected virtual uint[] LabelLightColors => 
            labelLightColors ?? (labelLightColors = new[]
                {
                    ArgbUtil.GetArgbFromWhite(1, 0.96), // primary
                    ArgbUtil.GetArgbFromWhite(1, 0.75), // secondary
                    ArgbUtil.GetArgbFromWhite(1, 0.54), // tertiary
                });

        private uint[] labelDarkColors;
        protected virtual uint[] LabelDarkColors => 
            labelDarkColors ?? (labelDarkColors = new[]
            {
                ArgbUtil.GetArgbFromWhite(0, 0.96), // primary
                ArgbUtil.GetArgbFromWhite(0, 0.75), // secondary
                ArgbUtil.GetArgbFromWhite(0, 0.54), // tertiary
            });

        /// <summary>
        /// These nullable caches are protected, so a subclass can preset them. The dark and light
        /// accents read the virtual AccentColor, so overriding it, as ElreLixTimesTheme does, moves
        /// both with it, each adjusted by 0.16.
        /// </summary>
        protected uint? accentColor;
        protected virtual uint AccentColor => accentColor ?? (accentColor = BaseColorPrimary).Value;

        protected uint? accentDarkColor;
        protected virtual uint AccentDarkColor => accentDarkColor ?? (accentDarkColor = ArgbUtil.Darken(AccentColor, 0.16)).Value;

        protected uint? accentLightColor;
        protected virtual uint AccentLightColor => accentLightColor ?? (accentLightColor = ArgbUtil.Lighten(AccentColor, 0.16)).Value;

        protected virtual uint ControlNormalPrimary => BaseColorPrimary;
        protected virtual uint ControlNormalSecondary => BaseColorSecondary;
        protected virtual uint ControlNormalTertiary => ArgbUtil.GetArgbFromWhite(1, 1);

        private uint[] controlNormalColors;
        protected virtual uint[] ControlNormalColors => controlNormalColors ??
            (controlNormalColors = new[]
            {
                ControlNormalPrimary,
                ControlNormalSecondary,
                ControlNormalTertiary
            });

        private uint[] controlActiveColors;
        /// <summary>
        /// Active colors call the virtual ControlNormal getters and set alpha to 0.8. An override
        /// of ControlNormalPrimary therefore changes both the normal and the active primary entry.
        /// </summary>
        protected virtual uint[] ControlActiveColors => controlActiveColors ??
            (controlActiveColors = new[]
            {
                ArgbUtil.SetAlpha(ControlNormalPrimary, 0.8),
                ArgbUtil.SetAlpha(ControlNormalSecondary, 0.8),
                ArgbUtil.SetAlpha(ControlNormalTertiary, 0.8),
            });

        private uint[] controlDisabledColors;
        protected virtual uint[] ControlDisabledColors => controlDisabledColors ??
            (controlDisabledColors = new[]
            {
                ArgbUtil.GetArgbFromWhite(0.5, 1),
                ArgbUtil.GetArgbFromWhite(0.5, 1),
                ArgbUtil.GetArgbFromWhite(1, 1)
            });

        private uint[] controlTextNormalColors;
        /// <summary>
        /// The tertiary entry is AccentDarkColor, so building this table also fills the empty
        /// accent caches.
        /// </summary>
        protected virtual uint[] ControlTextNormalColors => 
            controlTextNormalColors ?? (controlTextNormalColors = new[]
            {
                ArgbUtil.GetArgbFromWhite(1, 1),
                ArgbUtil.GetArgbFromWhite(1, 1),
                AccentDarkColor,
            });

        private uint[] controlTextDisabledColors;
        protected virtual uint[] ControlTextDisabledColors => 
            controlTextDisabledColors ?? (controlTextDisabledColors = new[]
            {
                ArgbUtil.GetArgbFromWhite(1, 0.8),
                ArgbUtil.GetArgbFromWhite(1, 0.8),
                ArgbUtil.GetArgbFromWhite(0, 0.6),
            });

        /// <summary>
        /// The sanitized variant must be 0, 1 or 2 because every table has three entries. A color
        /// matched by neither switch leaves ret at 0, which FromArgb turns into fully transparent
        /// black.
        /// </summary>
        public virtual SplatColor GetColor(Color color, ColorVariant variant)
        {
            uint cv = (uint)variant.Sanitize();
            uint ret = 0;
            if (color.IsVariantColor())
            {
                switch (color)
                {
                    case Color.Brand:
                        ret = BrandColors[cv];
                        break;
                    case Color.TextDark:
                        ret = LabelDarkColors[cv];
                        break;
                    case Color.TextLight:
                        ret = LabelLightColors[cv];
                        break;
                    case Color.ControlNormal:
                        ret = ControlNormalColors[cv];
                        break;
                    case Color.ControlActive:
                        ret = ControlActiveColors[cv];
                        break;
                    case Color.ControlDisabled:
                        ret = ControlDisabledColors[cv];
                        break;
                    case Color.ControlTextNormal:
                        ret = ControlTextNormalColors[cv];
                        break;
                    case Color.ControlTextDisabled:
                        ret = ControlTextDisabledColors[cv];
                        break;
                }
            }
            else
            {
                switch (color)
                {
                    case Color.Accent:
                        ret = AccentColor;
                        break;
                    case Color.AccentDark:
                        ret = AccentDarkColor;
                        break;
                    case Color.AccentLight:
                        ret = AccentLightColor;
                        break;
                }
            }
            // The cast keeps the 32-bit pattern, so an opaque value like 0xFF002F47 becomes a
            // negative int that FromArgb reads back as the same ARGB.
            return SplatColor.FromArgb((int)ret);
        }
    }
}
