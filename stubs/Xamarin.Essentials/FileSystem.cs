// Stands in for Xamarin.Essentials' FileSystem (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
using System;
using System.IO;

namespace Xamarin.Essentials
{
	public static class FileSystem
	{
		// The app's cache folder on this host: one folder per program under the temp folder.
		public static string CacheDirectory
		{
			get
			{
				var path = Path.Combine(Path.GetTempPath(), AppDomain.CurrentDomain.FriendlyName, "cache");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
}
