// Stands in for Xamarin.Essentials' DeviceDisplay (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0): the main display's size, the screen that the Android stand-in's display metrics describe (1080 x 1920 pixels at density 1).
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
		public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 1920, 1);
	}
}
