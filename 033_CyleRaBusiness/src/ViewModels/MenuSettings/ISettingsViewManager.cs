namespace CyleRa.Business.ViewModels.MenuSettings
{
    public interface ISettingsViewManager
    {
        void OnSearchHistoryCleared();
        void IsBusy(bool busy);
        void ReloadUi(bool isAuthenticated);
        void OnError(string message, System.Exception ex);
        bool IsRichMedia { get; }
        void OnClearSearchHistory();
        void OnPrivacyClicked();
        void OnAccountSettings(string accountUrl);
        void OnToggleRichMedia(bool isChecked);
    }
}
