// Stands in for Xamarin.Essentials' DeviceInfo and AppInfo (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
	public readonly struct DevicePlatform
	{
		readonly string devicePlatform;

		DevicePlatform(string devicePlatform) => this.devicePlatform = devicePlatform;

		public static DevicePlatform Android { get; } = new DevicePlatform("Android");

		public override string ToString() => devicePlatform ?? string.Empty;
	}

	public static class DeviceInfo
	{
		// The host machine plays the device the Android app runs on.
		public static string Model => Environment.MachineName;

		public static DevicePlatform Platform => DevicePlatform.Android;

		public static Version Version => Environment.OSVersion.Version;
	}

	public static partial class AppInfo
	{
		// The program's own assembly version: major.minor.build is the version name, the revision the build number.
		static Version AppVersion => (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version ?? new Version(1, 0);

		public static string VersionString => AppVersion.ToString(AppVersion.Build < 0 ? 2 : 3);

		public static string BuildString => Math.Max(AppVersion.Revision, 0).ToString();
	}
}
