/*
 * Mutable colour value with integer red, green, blue and alpha channels, set together through the
 * constructor or one at a time.
 */
namespace Cylera.Mobile.Services.Common.Advertising
{
	public class AdColor : IAdColor
	{		
		public int Red { get; set; }
		public int Green { get; set; }
		public int Blue { get; set; }
		public int Alpha { get; set; }

		public AdColor()
		{

		}

		public AdColor(int red, int green, int blue, int alpha)
		{
			Red = red;
			Green = green;
			Blue = blue;
			Alpha = alpha;
		}
	}
}
