/*
 * Packs a Color into a 32-bit ARGB uint with alpha in the highest byte, using a default when a
 * nullable color is null.
 */
using System.Drawing;

namespace CyleRa.Mobile.AppTheme.Themes.Ext
{
	public static class ColorPalleteThemeExt
	{
		public static uint ColorToUInt(this Color color) =>
			(uint)((color.A << 24) | (color.R << 16) | (color.G << 8) | color.B);

		public static uint ToUint(this Color? color, uint defaultValue) =>
			color?.ColorToUInt() ?? defaultValue;
	}
}
