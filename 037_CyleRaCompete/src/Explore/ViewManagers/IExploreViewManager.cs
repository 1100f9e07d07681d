/*
 * Explore screen combining web view, base and progress behaviour with one UpdateUi.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Explore.ViewManagers
{
    public interface IExploreViewManager : IWebViewViewManager, IBaseViewManager, IProgressViewManager
    {
        void UpdateUi();
    }
}
