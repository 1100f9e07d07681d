namespace CyleRa.Business.ViewModels.MenuSettings
{
    public interface ISettingsViewManager
    {
        void OnSearchHistoryCleared();
        void IsBusy(bool busy);
        void ReloadUi(bool isAuthenticated);
        void OnError(string message, System.Exception ex);
    }
}
