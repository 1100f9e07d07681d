// Stands in for Xamarin.Essentials' ColorConverters (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
using System;
using System.Drawing;
using System.Globalization;

namespace Xamarin.Essentials
{
	public static class ColorConverters
	{
		// Reads #RGB, #ARGB, #RRGGBB and #AARRGGBB (the '#' is optional).
		public static Color FromHex(string hex)
		{
			if (hex == null)
				throw new ArgumentNullException(nameof(hex));

			hex = hex.TrimStart('#');
			if (hex.Length == 3 || hex.Length == 4)
			{
				var doubled = string.Empty;
				foreach (var c in hex)
					doubled += new string(c, 2);
				hex = doubled;
			}
			if (hex.Length == 6)
				hex = "FF" + hex;
			if (hex.Length != 8)
				throw new ArgumentException("The hex colour is not in a known form.", nameof(hex));

			return Color.FromArgb(int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
		}
	}
}
