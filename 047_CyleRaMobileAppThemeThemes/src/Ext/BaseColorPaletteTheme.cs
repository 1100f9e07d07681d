/*
 * Maps a subclass's palette of Color values onto the base theme's uint color properties,
 * converting each on first read and caching it in a nullable field. Primary, secondary and
 * tertiary must be supplied; the accent and normal-control colors are optional, and leaving one
 * null keeps the base theme's own value.
 */
using System.Drawing;

namespace CyleRa.Mobile.AppTheme.Themes.Ext
{
	public abstract class BaseColorPaletteTheme : BaseColorTheme
	{
		protected abstract Color Primary { get; }
		protected abstract Color Secondary { get; }
		protected abstract Color Tertiary { get; }

		protected virtual Color? Accent => null;
		protected virtual Color? AccentDark => null;
		protected virtual Color? AccentLight => null;

		protected virtual Color? NormalPrimaryControl => null;
		protected virtual Color? NormalSecondaryControl => null;
		protected virtual Color? NormalTertiaryControl => null;

		/// <summary>
		/// The value is cached on first read, so a Primary that changes later is not picked up; a
		/// null field means the value has not been computed yet.
		/// </summary>
		protected override uint BaseColorPrimary => baseColorPrimary ?? (baseColorPrimary = Primary.ColorToUInt()).Value;
		protected override uint BaseColorSecondary => (uint)(baseColorSecondary ?? (baseColorSecondary = Secondary.ColorToUInt()));
		protected override uint BaseColorTertiary => baseColorTertiary ?? (baseColorTertiary = Tertiary.ColorToUInt()).Value;

		/// <summary>
		/// A null Accent yields base.AccentColor; Color.FromArgb(255, 16, 32, 64) yields
		/// 0xFF102040.
		/// </summary>
		protected override uint AccentColor => accentColor ?? (accentColor = Accent.ToUint(base.AccentColor)).Value;
		protected override uint AccentDarkColor => accentDarkColor ?? (accentDarkColor = AccentDark.ToUint(base.AccentDarkColor)).Value;
		protected override uint AccentLightColor => accentLightColor ?? (accentLightColor = AccentLight.ToUint(base.AccentLightColor)).Value;

		protected override uint ControlNormalPrimary => controlNormalPrimary ?? (controlNormalPrimary = NormalPrimaryControl.ToUint(base.ControlNormalPrimary)).Value;
		protected override uint ControlNormalSecondary => controlNormalSecondary ?? (controlNormalSecondary = NormalSecondaryControl.ToUint(base.ControlNormalSecondary)).Value;
		protected override uint ControlNormalTertiary => controlNormalTertiary ?? (controlNormalTertiary = NormalTertiaryControl.ToUint(base.ControlNormalTertiary)).Value;

		protected uint? baseColorPrimary;
		protected uint? baseColorSecondary;
		protected uint? baseColorTertiary;
		protected uint? controlNormalPrimary;
		protected uint? controlNormalSecondary;
		protected uint? controlNormalTertiary;

	}
}
