/*
 * Receives loading-state changes and a completion signal for web content.
 */
namespace CyleRa.Droid.PromotionView
{
    public interface IWebViewLoadingHandler
    {
        void IsLoadingContent(bool isLoading);
        void DidLoadContent();
    }
}
