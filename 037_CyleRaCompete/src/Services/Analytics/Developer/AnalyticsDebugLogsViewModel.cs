using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.Analytics.Models;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Services.Analytics.Developer
{
    /// <summary>
    /// Callbacks of the analytics logs screen.
    /// </summary>
    public interface IAnalyticsDebugLogsViewManager
    {
        void IsBusy(bool busy);
        void OnError(string message);
        void OnResults(IList<DebugLog> list);
        void CopyToClipboard(string copy);
        void ShowMessage(string message);
    }

    /// <summary>
    /// A row of the analytics logs screen: an HTML title (number, type, name, time) and the
    /// event's parameters.
    /// </summary>
    public class DebugLog
    {
        public DateTime Time { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Lists the recorded analytics events, copies them as CSV and toggles recording through the
    /// logs service.
    /// </summary>
    public class AnalyticsDebugLogsViewModel
    {
        protected IAnalyticsDebugLogsViewManager viewManager;
        protected IList<DebugLog> logs = new List<DebugLog>();

        protected IAnalyticsDebugLogsService LogsService => Locator.Get<IAnalyticsDebugLogsService>();

        public AnalyticsDebugLogsViewModel(IAnalyticsDebugLogsViewManager viewManager)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        /// <summary>
        /// Setting IsRecording switches both toasts off; each toast setter keeps the other flags.
        /// </summary>
        public virtual bool IsRecording
        {
            get => LogsService.IsRecording;
            set => LogsService.SetRecording(value);
        }

        public virtual bool IsScreenToastEnabled
        {
            get => LogsService.IsScreenToastEnabled;
            set => LogsService.SetRecording(IsRecording, IsEventToastEnabled, value);
        }

        public virtual bool IsEventToastEnabled
        {
            get => LogsService.IsEventToastEnabled;
            set => LogsService.SetRecording(IsRecording, value, IsScreenToastEnabled);
        }

        public void Load() => Task.Run(LoadAsync);

        protected virtual async Task LoadAsync()
        {
            IsBusy(true);
            try
            {
                var template = "<font color='#333333'><small>{0}. {1}</small></font><br>{2}<br><font color='#999999'><small>{3:h:mm:ss tt}</small></font>";
                var list = new List<DebugLog>();
                foreach (var recorded in await LogsService.GetEventLogsAsync())
                {
                    var log = recorded.Event switch
                    {
                        ScreenEvent screen => new DebugLog { Type = "Screen Event", Name = screen.ScreenName },
                        LogEvent logEvent => new DebugLog
                        {
                            Type = "Log Event",
                            Name = logEvent.Name,
                            Description = string.Join("\n", (logEvent.Parameters ?? new Parameter[0]).Select(x => $"{x.Name}: {x.Value}"))
                        },
                        _ => new DebugLog()
                    };
                    log.Time = recorded.Time;
                    log.Title = string.Format(template, list.Count + 1, log.Type, log.Name, log.Time);
                    list.Add(log);
                }

                logs = list;
                if (logs.Count == 0)
                {
                    ShowMessage("No logs recorded.");
                }

                RunOnUiThread(() => viewManager?.OnResults(logs));
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
            IsBusy(false);
        }

        /// <summary>
        /// Copies the rows listed by the last load as CSV: time, type, name, description.
        /// </summary>
        public virtual void Share()
        {
            if (logs.Count == 0)
            {
                ShowMessage("No logs recorded.");
                return;
            }

            var lines = new List<string> { "Time,Type,Name,Description" };
            lines.AddRange(logs.Select(x => string.Join(",", new[] { x.Time.ToString("o"), x.Type, x.Name, x.Description }.Select(Quote))));
            var csv = string.Join("\n", lines);

            RunOnUiThread(() => viewManager?.CopyToClipboard(csv));
            ShowMessage("Formated CSV has been copied to the clipboard.");
        }

        private static string Quote(string value) => "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";

        public void ClearLogs() => Task.Run(ClearLogsAsync);

        protected virtual async Task ClearLogsAsync()
        {
            try
            {
                await LogsService.ClearLogsAsync();
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
            // Reloads so the view shows the emptied list.
            await LoadAsync();
        }

        protected virtual void ShowMessage(string message) => RunOnUiThread(() => viewManager?.ShowMessage(message));

        protected virtual void OnError(Exception ex) => RunOnUiThread(() => viewManager?.OnError(ex?.Message));

        protected virtual void IsBusy(bool busy) => RunOnUiThread(() => viewManager?.IsBusy(busy));

        protected virtual void RunOnUiThread(Action action) => ThreadingUtil.RunOnUiThread(action);
    }
}
