/*
 * Drives a developer settings screen for the VIP interstitial reminder intervals, editing the
 * shared Vip config object in place. Save and reset both end by calling Load, which marks the view
 * busy, pushes the stored short and long hour values, then clears busy. Every view call goes
 * through InvokeActionOnUiThread on the view manager and is null-checked. After Dispose clears the
 * manager, further calls do nothing.
 */
using System;
using System.Globalization;
using CyleRa.Business.Services.AppConfig;
using SolreZo.AppConfig;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public class InterstitialSettingsViewModel : IDisposable
    {
        protected IInterstitialSettingsViewManager viewManager;

        public InterstitialSettingsViewModel(IInterstitialSettingsViewManager viewManager)
        {
            // A view manager is required at construction; later nulling only happens in Dispose.
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        /// <summary>
        /// Resolved on each access, so writes below change the app-wide config object, not a copy.
        /// </summary>
        public VipConfig Config => AppConfigService.Configs.Vip;

        public virtual void Dispose()
        {
            viewManager = null;
        }

        public virtual void Load()
        {
            // IsBusy(false) below still runs after a failure, because the catch reports the error
            // without rethrowing.
            IsBusy(true);
            try
            {
                RefreshItems(enabled: false, shortReminderInHours: Config.SilentPopupShortHours, longReminderInHours: Config.SilentPopupLongHours);
            }
            catch (Exception ex)
            {
                OnError(ex);
            }

            IsBusy(false);
        }

        public virtual void ShowInterstitialPopUp()
        {
        }

        public virtual void ClearVipInterstitialDelay()
        {
            var service = Locator.Get<CyleRa.Checkout.VIP.IMembershipPopUpService>();
            // Only the developer presenter service supports clearing; with any other registered
            // service nothing is cleared and no message appears.
            if (service is CyleRa.Business.Services.Membership.DevMembershipPopUpPresenterService devService)
            {
                devService.ClearPresentedDate();
                ShowMessage("Cache for last interstitial presented date has been cleared.");
            }
        }

        public virtual void SaveSettings(bool enabled, string shortReminderHoursText, string longReminderHoursText)
        {
            // When disabled, nothing is stored, but Load below still refreshes the view.
            if (enabled)
            {
                // A parse failure leaves the value at 0, so non-numeric text is rejected by the
                // check below.
                int.TryParse(shortReminderHoursText, NumberStyles.Any, CultureInfo.InvariantCulture, result: out var shortHours);
                // NumberStyles.Any with the invariant culture accepts thousands separators, so
                // "1,000" parses to 1000. With "12" and "0", longHours is 0 and the save is
                // rejected.
                int.TryParse(longReminderHoursText, NumberStyles.Any, CultureInfo.InvariantCulture, result: out var longHours);
                // Zero is rejected, as the error text says the value must be greater than
                // 0.
                if (shortHours > 0 && longHours > 0)
                {
                    Config.SilentPopupShortHours = shortHours;
                    Config.SilentPopupLongHours = longHours;
                    ShowMessage("Settings have been saved.");
                }
                else
                {
                    OnError(new Exception("Invalid: 'Short reminder in minutes' or 'Long reminder in minutes'. Value must be greater than 0."));
                }
            }

            // Runs after success and after rejection alike, so rejected input in the view is
            // replaced by the stored values.
            Load();
        }

        /// <summary>
        /// Reset session prompt configurations.
        /// </summary>
        public virtual void ResetSettings()
        {
            // Defaults of 24 hours for the short reminder and 72 hours for the long one.
            Config.SilentPopupShortHours = 24;
            Config.SilentPopupLongHours = 72;

            ShowMessage("Configurations have been reset to default.");
            Load();
        }

        protected virtual void RefreshItems(bool enabled, int shortReminderInHours, int longReminderInHours)
        {
            // The lambda captures the values now, but the viewManager null check happens when the
            // UI thread runs it.
            InvokeActionOnUiThread(action: () => viewManager?.RefreshItems(enabled, shortReminderInHours: shortReminderInHours, longReminderInHours: longReminderInHours));
        }

        protected virtual void IsBusy(bool busy)
        {
            InvokeActionOnUiThread(action: () => viewManager?.IsBusy(busy));
        }

        protected virtual void InvokeActionOnUiThread(Action action)
        {
            // With no view manager the action is dropped silently.
            viewManager?.ExecuteActionOnUiThread(() => action?.Invoke());
        }

        protected virtual void OnError(Exception ex)
        {
            InvokeActionOnUiThread(action: () => viewManager?.OnError(ex));
        }

        protected virtual void ShowMessage(string message)
        {
            InvokeActionOnUiThread(action: () => viewManager?.ShowMessage(message));
        }
    }
}
