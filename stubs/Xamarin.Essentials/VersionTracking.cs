// Stands in for Xamarin.Essentials' VersionTracking (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
namespace Xamarin.Essentials
{
	public static class VersionTracking
	{
		static bool tracked;

		// Nothing is kept between runs on this host, so the first Track of a run is the first launch.
		public static bool IsFirstLaunchEver { get; private set; }

		public static void Track()
		{
			if (tracked)
			{
				return;
			}
			tracked = true;
			IsFirstLaunchEver = true;
		}
	}
}
