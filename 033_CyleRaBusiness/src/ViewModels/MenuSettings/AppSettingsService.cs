/*
 * Backs the settings screen: it reads and writes the rich-media search preference, clears search
 * history, and loads the sign-in state. Each result is pushed to the view manager on the UI
 * thread. A persisted flag records that the rich-media value was set, and
 * TakeIsRichMediaSettingToggled reads it and resets it once. Services come from Locator on every
 * access through virtual properties that subclasses can override.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Business.FederatedSearch;
using CyleRa.Business.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Business.ViewModels.MenuSettings
{
    public class AppSettingsService
    {
        private static readonly string IsRichMediaSettingToggledKey = "Settings.IsRichMediaSettingToggled";

        protected virtual ICurrentFilterTagService CacheProvider =>
            Locator.Get<ICurrentFilterTagService>();

        protected virtual ITeetimesFiltersProvider FilterProvider =>
            Locator.Get<ITeetimesFiltersProvider>();
        
        protected virtual IAuthenticationService AuthenticationService =>
            Locator.Get<IAuthenticationService>();
        
        public virtual bool IsRichMedia
        {
            get => FilterProvider.MediaOn;
            // Any assignment marks the toggle flag before the provider changes, even one that
            // writes the current value.
            set
            {
                SetIsRichMediaSettingToggled(true);
                FilterProvider.MediaOn = value;
            }
        }
      
        public virtual void ClearSearchHistory(ISettingsViewManager viewManager)
        {
            CacheProvider.ClearSearchResults();

            ThreadingUtil.RunOnUiThread(() =>
            {
                // A null view manager is accepted, and the history is still cleared.
                viewManager?.OnSearchHistoryCleared();
            });
        }

        /// <summary>
        /// Read-and-clear: returns whether IsRichMedia was set since the last call, then stores
        /// false, so an immediate second call returns false.
        /// </summary>
        public virtual bool TakeIsRichMediaSettingToggled()
        {
            var isToggled = Plugin.Settings.CrossSettings.Current.GetValueOrDefault(IsRichMediaSettingToggledKey, false);
            SetIsRichMediaSettingToggled(false);
            
            return isToggled;
        }

        public virtual void Load(ISettingsViewManager viewManager)
        {
            // Returns at once without awaiting, and results arrive later through the view manager
            // callbacks.
            Task.Run(() => LoadAsync(viewManager));
        }
        
        protected virtual async Task LoadAsync(ISettingsViewManager viewManager)
        {
            IsBusy(viewManager, true);
            try
            {
                var isAuthenticathed = await AuthenticationService.IsAuthenticated();
                
                ThreadingUtil.RunOnUiThread(() =>
                {
                    viewManager?.ReloadUi(isAuthenticathed);
                });
            }
            catch (Exception ex)
            {
                OnError(viewManager, ex);
            }
            // Reached after success and after a caught failure alike, so the busy state is cleared
            // and the analytics report is sent in both cases.
            IsBusy(viewManager, false);

            AppAnalytics.ReportSettingsScreen();
        }
        
        protected virtual void SetIsRichMediaSettingToggled(bool isToggled)
        {
            Plugin.Settings.CrossSettings.Current.AddOrUpdateValue(IsRichMediaSettingToggledKey, isToggled);
        }
        
        protected virtual void IsBusy(ISettingsViewManager viewManager, bool busy)
        {
            ThreadingUtil.RunOnUiThread(() =>
            {
                viewManager?.IsBusy(busy);
            });
        }
        
        protected virtual void OnError(ISettingsViewManager viewManager, Exception ex)
        {
            ThreadingUtil.RunOnUiThread(() =>
            {
                viewManager?.OnError("An unknown error occurred, please try again later.", ex);
            });
        }
    }
}
