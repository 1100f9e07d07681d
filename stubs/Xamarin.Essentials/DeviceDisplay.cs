// Stands in for Xamarin.Essentials' DeviceDisplay (the served package throws on net10.0): the main
// display's size in pixels and density, those of the stand-in phone screen (as the Android
// stand-in's DisplayMetrics), which a run may set.
namespace Xamarin.Essentials
{
	public readonly struct DisplayInfo
	{
		public DisplayInfo(double width, double height, double density)
		{
			Width = width;
			Height = height;
			Density = density;
		}

		public double Width { get; }

		public double Height { get; }

		public double Density { get; }
	}

	public static class DeviceDisplay
	{
		public static DisplayInfo MainDisplayInfo { get; set; } = new DisplayInfo(1080, 1920, 1);
	}
}
