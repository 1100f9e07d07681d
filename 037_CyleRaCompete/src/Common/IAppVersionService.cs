/*
 * Exposes the app's name, version, platform and a combined name-and-version string.
 */
namespace CyleRa.Compete.Common
{
	public interface IAppVersionService
	{
		string AppName { get; }

		string Version { get; }

		string Platform { get; }

		string AppNameAndVersion { get; }
	}
}
