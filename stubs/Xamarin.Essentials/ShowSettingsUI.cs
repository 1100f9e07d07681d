// Stands in for Xamarin.Essentials' AppInfo.ShowSettingsUI (the system's settings page of the app)
// for the course app's notification preferences (043): the host has no system settings app, so the
// request is counted and nothing opens.
namespace Xamarin.Essentials
{
	public static partial class AppInfo
	{
		/// <summary>How many times the app asked to open its system settings page.</summary>
		public static int SettingsUIRequests { get; private set; }

		public static void ShowSettingsUI()
		{
			SettingsUIRequests++;
		}
	}
}
