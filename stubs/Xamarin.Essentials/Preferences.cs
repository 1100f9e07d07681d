// Stands in for Xamarin.Essentials' Preferences (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
namespace Xamarin.Essentials
{
	public static class Preferences
	{
		// The device's default preferences are written by the platform's SDKs (the consent SDK's IAB
		// strings), which this host has not: each key reads its default.
		public static string Get(string key, string defaultValue)
		{
			return defaultValue;
		}
	}
}
