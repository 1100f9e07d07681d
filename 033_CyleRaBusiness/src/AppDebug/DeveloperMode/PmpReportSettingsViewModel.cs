/*
 * Backs the developer screen that overrides custom analytics timing and shows the PMP event logs
 * kept by the Firestore event reporter. LoadAsync fetches the logs as indented JSON and pushes
 * them to the view manager, together with the stored override flag and the session and batch
 * intervals. SaveSettings, ClearLogs and ShareLogs each act on the settings or the logs; the first
 * two then reload the screen. View calls go through InvokeActionOnUiThread and stop once Dispose
 * clears the view manager.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using CyleRa.Business.Common;
using CyleRa.Business.Firestore;
using CyleRa.Business.Services.AppConfig;
using SolreZo.AppConfig;
using Xamarin.Essentials;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public class PmpReportSettingsViewModel : IDisposable
    {
        protected IPmpReportSettingsViewManager viewManager;

        protected IFirestoreEventReporter FirestoreEventReporter => Locator.Get<IFirestoreEventReporter>();
        
        protected ICustomAnalyticsSettings CustomAnalyticsSettings => Locator.Get<ICustomAnalyticsSettings>();

        protected virtual CustomAnalyticsConfig Config => AppConfigService.Configs.CustomAnalyticsConfig;
        
        public PmpReportSettingsViewModel(IPmpReportSettingsViewManager viewManager)
        { 
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        public void Dispose()
        {
            viewManager = null;
        }

        public virtual void Load()
        {
            // The load runs on the thread pool without waiting, and LoadAsync reports its own
            // failures through OnError.
            Task.Run(LoadAsync);
        }

        public virtual async Task LoadAsync()
        {
            IsBusy(true);

            try
            {
                var logs = await GetLogsToStringAsync();
                // Values are read back from the stored settings, so after SaveSettings the view
                // shows what was actually saved.
                RefreshItems(CustomAnalyticsSettings.IsOverrideEnabled, CustomAnalyticsSettings.SessionDurationInMinutes, CustomAnalyticsSettings.BatchIntervalInMinutes, logs);
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
           
            // Cleared after success and after a caught failure alike.
            IsBusy(false);
        }

        protected virtual async Task<string> GetLogsToStringAsync()
        {
            var logs = await FirestoreEventReporter.GetPmpLogsAsync();
            // Indented JSON keeps each log entry readable, both on screen and in the shared text.
            var strLogs = JsonSerializer.Serialize(logs, new JsonSerializerOptions
            {
                WriteIndented = true,
            });
            return strLogs;
        }

        /// <summary>
        /// Bad numbers are caught by the greater-than-zero check, because int.TryParse leaves 0
        /// when parsing fails. For example, "15" and "abc" give 15 and 0, so nothing is saved and
        /// an error is shown. Disabling the override ignores both texts and clears the local cache.
        /// </summary>
        public virtual void SaveSettings(bool enabled, string sessionInMinText, string batchInMinText)
        {
            if (enabled)
            {
                int.TryParse(sessionInMinText, out var sessionInMin);
                int.TryParse(batchInMinText, out var batchInMin);
                if (sessionInMin > 0 && batchInMin > 0)
                {
                    CustomAnalyticsSettings.SaveLocalSettings(enabled, sessionInMin, batchInMin);
                    ShowMessage("Settings have been saved!");
                }
                else
                {
                    OnError(new System.Exception("Invalid: 'Session in minutes' or 'Batch in minutes'. Value must be greater than 0."));
                }
                
            }
            else
            {
                CustomAnalyticsSettings.ClearLocalCache();
                ShowMessage("Override disabled");
            }
            // Reload runs on every path, including the error path, so the view is refreshed from
            // the stored settings.
            Load();
        }

        public virtual void ClearLogs()
        {
            Task.Run(ClearLogsAsync);
        }

        protected async Task ClearLogsAsync()
        {
            IsBusy(true);
            try
            {
                await FirestoreEventReporter.ClearPmpLogsAsync();
            }
            catch (Exception ex)
            {
                OnError(ex);
            }            
            // Busy is cleared before Load, and Load sets it again for its own fetch of the logs.
            IsBusy(false);
            Load();
        }

        public virtual void ShareLogs()
        {
            Task.Run(ShareText);
        }

        public async Task ShareText()
        {
            var text = await GetLogsToStringAsync();
  
            // The share sheet is requested through MainThread.BeginInvokeOnMainThread. The task
            // that Share.RequestAsync returns is discarded, so ShareText completes before sharing
            // does.
            MainThread.BeginInvokeOnMainThread(
                () => Share.RequestAsync(new ShareTextRequest
                {
                    Text = text,
                    Title = "PMP logs"
                })
            );
        }

        protected virtual void RefreshItems(bool enabled, int sessionInMin, int batchInMin, string logs) => InvokeActionOnUiThread(() =>
        {
            viewManager?.RefreshItems(enabled, sessionInMin, batchInMin, logs);
        });
        
        protected virtual void IsBusy(bool busy) => InvokeActionOnUiThread(() =>
        {
            viewManager?.IsBusy(busy);
        });

        protected virtual void InvokeActionOnUiThread(Action action)
        {
            viewManager?.ExecuteActionOnUiThread(() =>
            {
                action?.Invoke();
            });
        }
        
        protected virtual void OnError(Exception ex) => InvokeActionOnUiThread(() =>
        {
            viewManager?.OnError(ex);
        });
        
        protected virtual void ShowMessage(string message) => InvokeActionOnUiThread(() =>
        {
            viewManager?.ShowMessage(message);
        });
    }
}
