/*
 * Backs the settings menu: toggling rich media, reporting sign-in state and clearing search
 * history. Changing IsRichMedia also sets a flag stored through CrossSettings.
 * TakeIsRichMediaSettingToggled reads that flag once and then resets it.
 */
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Business.FederatedSearch;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace CyleRa.Business.ViewModels.MenuSettings
{
  public class SettingsViewModel
  {
    private static readonly string IsRichMediaSettingToggledKey = "Settings.IsRichMediaSettingToggled";

    public ISettingsViewManager ViewManager { get; set; }

    private ICurrentFilterTagService CacheProvider => Locator.Get<ICurrentFilterTagService>();
    private ITeetimesFiltersProvider _filterProvider => Locator.Get<ITeetimesFiltersProvider>();
    private IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

    public bool IsRichMedia
    {
      get
      {
        return _filterProvider.MediaOn;
      }
      set
      {
        // The flag is raised on every set, even when the value does not change.
        SetIsRichMediaSettingToggled(true);

        _filterProvider.MediaOn = value;
      }
    }

    public bool IsAuthenticated
    {
      get
      {
        // Waits on the async check and returns its result synchronously.
        return AuthenticationService.IsAuthenticated().Result;
      }

    }

    public void ClearSearchHistory()
    {
      CacheProvider.ClearSearchResults();
      ViewManager?.OnSearchHistoryCleared();
    }

    public bool TakeIsRichMediaSettingToggled()
    {
      // Read-then-reset: after one set this returns true once, then false until IsRichMedia is set
      // again; with no stored value it returns false.
      var isToggled = CrossSettings.Current.GetValueOrDefault(IsRichMediaSettingToggledKey, false);

      SetIsRichMediaSettingToggled(false);

      return isToggled;
    }

    private void SetIsRichMediaSettingToggled(bool isToggled)
    {
      CrossSettings.Current.AddOrUpdateValue(IsRichMediaSettingToggledKey, isToggled);
    }
  }
}
