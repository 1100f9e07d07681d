/*
 * Read-only app platform and app version strings that describe the running client.
 */
namespace CyleRa.Checkout.Service
{
    public interface IClientMetadataProvider
    {
        string AppPlatform { get; }

        string AppVersion { get; }
    }
}
