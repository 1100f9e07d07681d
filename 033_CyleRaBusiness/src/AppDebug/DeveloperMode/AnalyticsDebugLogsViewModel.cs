/*
 * Lets a developer screen view, share and clear the analytics events that the logs service
 * recorded. Load, Share and ClearLogs each start their work on a background task. Results go back
 * to the view manager through wrappers that run on the UI thread and reach no view once Dispose
 * has cleared the view manager. Loading turns each event into a DebugLog with an HTML title and,
 * for log events, indented JSON of its parameters. The list is kept in a field that Share later
 * turns into CSV and copies to the clipboard, while the recording and toast switches pass straight
 * through to the service.
 */
using CsvHelper;
using CyleRa.Business.Events;
using CyleRa.Business.Util;
using CyleRa.Social.ViewModels.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public class AnalyticsDebugLogsViewModel : IDisposable
    {
        /// <summary>
        /// Dispose sets this to null, and every callback uses ?., so work that finishes after
        /// disposal reaches no view.
        /// </summary>
        protected IAnalyticsDebugLogsViewManager viewManager;
        /// <summary>
        /// Holds the last list built by LoadAsync; ShareAsync exports this list and does not read
        /// the service again.
        /// </summary>
        protected IList<DebugLog> logs;

        /// <summary>
        /// Resolved through Locator on every access rather than stored.
        /// </summary>
        protected IAnalyticsDebugLogsService LogsService => Locator.Get<IAnalyticsDebugLogsService>();

        public AnalyticsDebugLogsViewModel(IAnalyticsDebugLogsViewManager viewManager)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        /// <summary>
        /// The returned task is discarded, so callers get no completion signal; LoadAsync reports
        /// its own failures through OnError.
        /// </summary>
        public void Load() => Task.Run(LoadAsync);

        protected async Task LoadAsync()
        {
            IsBusy(true);

            // Slots: {3} is the running number, {2} the event type, {0} the screen name or event
            // key, and {1} the time. Example: a third event, a screen "Home" at 14:05:09, gives
            // "3. Screen Event", then "Home", then "2:05:09 PM" under an English culture.
            var template = "<font color='#333333'><small>{3}. {2}</small></font><br>{0}<br><font color='#999999'><small>{1}</small></font>";

            try
            {
                var list = await LogsService.GetEventLogsAsync();
                logs = new List<DebugLog>();

                // Starts at 1 and advances only in the two matched cases, so an event of any other
                // type takes no number.
                var i = 1;
                foreach (var analyticsEvent in list)
                {
                    // Stays as the result for event types that match neither case: an item with no
                    // title, name or type, only the Time set below.
                    var newItem = new DebugLog();
                    switch (analyticsEvent)
                    {
                        case ScreenAnalyticsEvent screen:
                            {
                                var title = string.Format(template
                                    , screen.ScreenName
                                    , string.Format("{0:h:mm:ss tt}", screen.EventDatetime)
                                    , "Screen Event"
                                    , i++);

                                newItem = new DebugLog()
                                {
                                    Title = title,
                                    Type = "Screen Event",
                                    Name = screen.ScreenName
                                };
                                break;
                            }
                        case LogAnalyticsEvent log:
                            {
                                // Null when the parameters cannot be built into JSON, in which
                                // case the item has no Description.
                                var data = GetData(log);
                                var title = string.Format(template
                                    , log.EventKey
                                    , string.Format("{0:h:mm:ss tt}", log.EventDatetime)
                                    , "Log Event"
                                    , i++);

                                newItem = new DebugLog()
                                {
                                    Title = title,
                                    Description = data,
                                    Type = "Log Event",
                                    Name = log.EventKey
                                };
                                break;
                            }
                    };
                    // Set after the switch so that every item, matched or not, carries its event
                    // time.
                    newItem.Time = analyticsEvent.EventDatetime;

                    logs.Add(newItem);
                }

                // The message is shown, but OnResults still runs, so the view gets an empty list
                // and can clear its old rows.
                if (logs.Count == 0)
                {
                    ShowMessage($"No logs recorded.");
                }

                OnResults(logs);
            }
            catch (Exception ex)
            {
                OnError(ex);
            }

            // Reached after both success and a caught error, so the busy indicator is turned off
            // in either case.
            IsBusy(false);
        }

        /// <summary>
        /// Builds JSON object text by hand, key by key, then parses it with JToken to check and
        /// indent it. Example: Parameters {a: 1} plus one item {id: 5} under ItemsParameterKey
        /// "items" give {"a":"1","items":[{"id":"5"}]}, with every value as a string. Any
        /// exception, including text that does not parse, makes the method return null.
        /// </summary>
        protected virtual string GetData(LogAnalyticsEvent logEvent)
        {
            try
            {
                var template = "\"{0}\":\"{1}\"";

                // params
                var paramsT = "[{0}]";
                var listParams = new List<string>();

                if (logEvent?.Parameters?.Count > 0)
                {
                    listParams = logEvent.Parameters.Select(x => string.Format(template, x.Key, ParseValue(x.Value))).ToList();
                }

                if (logEvent?.ItemParameters?.Count > 0)
                {
                    var list = new List<string>();
                    foreach (var item in logEvent.ItemParameters)
                    {
                        // Each item becomes one JSON object, built from the key and the inner
                        // Value of each of its entries.
                        var vals = item.Values.Select(p => string.Format(template, p.Key, ParseValue(p.Value.Value)));

                        var newVal = string.Join(",", vals);
                        newVal = "{" + newVal + "}";

                        list.Add(newVal);
                    }

                    var itemsParam = string.Join(",", list);
                    itemsParam = string.Format(paramsT, itemsParam);
                    // Nests the items array under ItemsParameterKey, next to the plain parameters.
                    itemsParam = string.Format("\"{0}\":{1}", logEvent.ItemsParameterKey, itemsParam);

                    listParams.Add(itemsParam);
                }

                // With neither parameters nor items this is "{}", which parses to an empty object.
                var val = "{" + string.Join(",", listParams) + "}";
                var formated = Newtonsoft.Json.Linq.JToken.Parse(val).ToString(Formatting.Indented);

                return formated;
            }
            catch (Exception ex)
            {
            }

            return null;
        }

        public virtual void Share() => Task.Run(ShareAsync);

        protected virtual async Task ShareAsync()
        {
            IsBusy(true);
            try
            {
                if (logs.Count == 0)
                {
                    ShowMessage($"No logs recorded.");
                }
                else
                {
                    // NullValueHandling.Ignore drops null fields such as the Description of screen
                    // events. Json.NET honours IgnoreDataMember on a DataContract class, so Title
                    // and its HTML are left out.
                    var serializedString = JsonConvert.SerializeObject(logs, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });

                    serializedString = JsonToCSV(serializedString);

                    CopyToClipboard(serializedString);
                }
            }
            catch (Exception ex)
            {
                OnError(ex);
            }

            IsBusy(false);
        }

        /// <summary>
        /// Converts through a DataTable. Json.NET turns the JSON array into rows and columns, then
        /// CsvWriter writes a header of column names and one record per row, quoting fields as CSV
        /// needs. InvariantCulture keeps the output the same whatever the device culture.
        /// </summary>
        public static string JsonToCSV(string jsonContent)
        {
            StringWriter csvString = new StringWriter();
            // Disposing the CsvWriter also disposes csvString, and StringWriter.ToString still
            // returns the text after that.
            using (var csv = new CsvWriter(csvString, CultureInfo.InvariantCulture, false))
            {
                using (DataTable dataTable = JsonStringToTable(jsonContent))
                {
                    foreach (DataColumn column in dataTable.Columns)
                    {
                        csv.WriteField(column.ColumnName);
                    }
                    csv.NextRecord();

                    foreach (DataRow row in dataTable.Rows)
                    {
                        for (var i = 0; i < dataTable.Columns.Count; i++)
                        {
                            csv.WriteField(row[i]);
                        }

                        csv.NextRecord();
                    }
                }
            }
            return csvString.ToString();
        }

        /// <summary>
        /// Expects a JSON array of flat objects; the property names become the column names.
        /// </summary>
        public static DataTable JsonStringToTable(string jsonContent)
        {
            return JsonConvert.DeserializeObject<DataTable>(jsonContent);
        }

        public virtual bool IsRecording
        {
            get => LogsService.IsRecording;
            // Turns both toasts off as well, because SetRecording receives false for both toast
            // flags.
            set => LogsService.SetRecording(value, false, false);
        }

        public virtual bool IsScreenToastEnabled
        {
            get => LogsService.IsScreenToastEnabled;
            // Passes the current recording and event toast state unchanged, so only the screen
            // toast changes.
            set => LogsService.SetRecording(IsRecording, IsEventToastEnabled, value);
        }

        public virtual bool IsEventToastEnabled
        {
            get => LogsService.IsEventToastEnabled;
            // Works like IsScreenToastEnabled, but for log-event toasts.
            set => LogsService.SetRecording(IsRecording, value, IsScreenToastEnabled);
        }


        public void ClearLogs() => Task.Run(ClearLogsAsync);

        protected virtual async Task ClearLogsAsync()
        {
            IsBusy(true);
            try
            {
                await LogsService.ClearLogsAsync();
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
            IsBusy(false);
            // Reloads after clearing so the view shows the emptied list; this runs even when the
            // clear failed.
            Load();
        }

        protected virtual void CopyToClipboard(string copy)
        {
            try
            {
                // Queues the clipboard call on the UI thread, and the success message is queued
                // right after it.
                RunActionOnUiThread(() =>
                {
                    viewManager?.CopyToClipboard(copy);
                });

                ShowMessage($"Formated CSV has been copied to the clipboard.");
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        protected virtual void ShowMessage(string message) => RunActionOnUiThread(() =>
                {
                    viewManager?.ShowMessage(message);
                });

        protected virtual void OnResults(IList<DebugLog> list) => RunActionOnUiThread(() =>
                {
                    viewManager?.OnResults(list);
                });

        protected virtual void OnError(Exception ex) => RunActionOnUiThread(() =>
                {
                    viewManager?.OnError(ex?.Message);
                });

        protected virtual void IsBusy(bool busy) => RunActionOnUiThread(() =>
                {
                    viewManager?.IsBusy(busy);
                });

        /// <summary>
        /// The single route to the UI thread used by every view callback.
        /// </summary>
        protected virtual void RunActionOnUiThread(Action action) => ThreadingUtil.RunOnUiThread(action);

        public virtual void Dispose()
        {
            viewManager = null;
        }

        internal static string ParseValue(object val)
        {
            // Turns double quotes into single quotes so a value cannot end the JSON string that
            // GetData wraps it in. A null val throws here, which GetData catches and turns into a
            // null result.
            return val.ToString().Replace("\"", "'");
        }
    }

    /// <summary>
    /// One row of the list and of the CSV export; only DataMember properties reach the export.
    /// </summary>
    [DataContract]
    public class DebugLog
    {
        [DataMember]
        public DateTime Time { get; set; }

        /// <summary>
        /// HTML built from the LoadAsync template, used for display only.
        /// </summary>
        [IgnoreDataMember]
        public string Title { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }

    }
}
