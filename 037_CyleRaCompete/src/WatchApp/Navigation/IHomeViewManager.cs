using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.WatchApp.Navigation
{
    public interface IHomeViewManager : IBaseViewManager
    {
        void ShowQuickPlay();

        void OnNotAuthenticated();
    }
}
