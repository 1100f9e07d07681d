/*
 * Receives web navigation start, end and failure, with the URL and error description.
 */
namespace CyleRa.Droid.QuickLinks
{
    public interface IQuickLinksWebViewClientProvider
    {
        void OnNavigationStarted(string url);

        void OnNavigationEnded();

        void OnNavigationFailed(string url, string description);
    }
}
