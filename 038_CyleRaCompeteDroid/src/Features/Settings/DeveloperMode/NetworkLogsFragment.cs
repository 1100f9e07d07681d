/*
 * Developer screen that lists recorded network traffic and lets the user share or clear it.
 * OnCreateView wires the share and clear buttons, gives the RecyclerView an empty
 * NetworkLogsAdapter, turns on dev-mode logging if it was off, and starts DataInitAsync without
 * waiting. DataInitAsync reads the log list from the secure blob cache under
 * ReportingUtil.NETWORKCACHEKEY into NetworkLog and hands it to the adapter. Sharing writes that
 * same NetworkLog to a file, while clearing overwrites the cache entry with an empty list and
 * reloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.CyleRaAPI;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.Settings.DeveloperMode
{
    public class NetworkLogsFragment : BaseXFragment
    {
        /// <summary>
        /// Last list loaded from the cache; it is null until DataInitAsync's first read succeeds,
        /// and ShareNetworkLog does nothing while it is null or empty.
        /// </summary>
        protected List<string> NetworkLog { get; set; }

        Button CopyBtn, ClearBtn;

        RecyclerView LogsRecyclerView;

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater,
            Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.fragment_developermode_network_logs,
                container, false);

            // With no view there is nothing to wire up, so the buttons, list and data load are all
            // skipped.
            if (rootView is null)
            {
                return rootView;
            }

            CopyBtn = rootView.FindViewById<Button>(Resource.Id.copyBtn);
            if (CopyBtn is not null)
            {
                CopyBtn.Text = "Share Network Log";
                CopyBtn.ApplyStyle(ControlStyle.Primary);
                CopyBtn.Click += ShareNetworkLog;
            }

            ClearBtn = rootView.FindViewById<Button>(Resource.Id.clearNetworkBtn);
            if (ClearBtn is not null)
            {
                ClearBtn.ApplyStyle(ControlStyle.Primary);
                ClearBtn.Click += ClearLog;
            }

            LogsRecyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.logsRecyclerView);
            if (LogsRecyclerView is not null)
            {
                LogsRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Context));
                LogsRecyclerView.SetAdapter(new NetworkLogsAdapter(new List<string>()));
            }

            // Logging is switched on only when it was off, so the toast appears just on the visit
            // that enables it.
            if (!CompeteLoggingMessageHandler.DevModeLoggingEnabled)
            {
                CompeteLoggingMessageHandler.DevModeLoggingEnabled = true;
                Android.Widget.Toast.MakeText(this.Context, "Network traffic logging is now Enabled", Android.Widget.ToastLength.Long)?.Show();
            }

            _ = DataInitAsync();

            return rootView;
        }

        protected virtual void ClearLog(object sender, EventArgs e)
        {
            var alert = new Alert.Builder()
                .SetTitle("Are you sure you want to clear network log?")
                .SetMessage("There's no undo button for this")
                .AddAction(TextResource.DialogActionClose, AlertActionStyle.Cancel)
                .AddAction("Delete Log", AlertActionStyle.Destructive, alertAction =>
                {
                    _ = ClearLogAsync();
                })
                .Build();

            AlertUtil.PresentAlert(alert);
        }

        protected virtual async Task ClearLogAsync()
        {
            // Writing an empty list under the same key makes the reload that follows show an empty
            // log.
            await Locator.Get<ISecureBlobCache>().InsertObject(ReportingUtil.NETWORKCACHEKEY, new List<string>());

            // initDataAsync
            _ = DataInitAsync();
        }


        public virtual async Task DataInitAsync()
        {
            try
            {
                this.NetworkLog = await Locator.Get<ISecureBlobCache>().GetObject<List<string>>(ReportingUtil.NETWORKCACHEKEY);

                var adapter = this.LogsRecyclerView?.GetAdapter() as NetworkLogsAdapter;

                if (adapter is not null)
                {
                    adapter.Items = (NetworkLog  ?? new List<string>());

                    // Posting to the RecyclerView runs the notification on the UI thread,
                    // whichever thread the await resumed on.
                    this.LogsRecyclerView.Post(new Action(() =>
                    {
                        adapter.NotifyDataSetChanged();
                    }));
                }
            }
            catch (Exception ex)
            {
                // If the cache read throws, NetworkLog and the list keep their previous contents
                // and the error only goes to the console.
                Console.WriteLine($"Exception populating network log: {ex.Message}\n{ex.StackTrace}");
            }
        }

        protected virtual void ShareNetworkLog(object sender, EventArgs e)
        {
            if (this.NetworkLog == null || this.NetworkLog.Count == 0 || this.Context == null)
            {
                return;
            }

            try
            {
                // The local time stamp, in yyyyMMdd_HHmmss form, gives each share its own file
                // name down to the second.
                string fileName = $"network_log_{DateTime.Now:yyyyMMdd_HHmmss}.txt";

                string filePath = Path.Combine(
                    this.Context?.CacheDir?.AbsolutePath ?? Path.GetTempPath(), 
                    fileName);

                File.WriteAllLines(filePath, this.NetworkLog);

                var newFile = new Java.IO.File(filePath);

               // The file is exposed as a content URI from the FileProvider whose authority is the
               // package name plus .fileprovider; that provider must cover the chosen directory,
               // or GetUriForFile throws and the catch below logs it.
               var uri = FileProvider.GetUriForFile(
                    this.Context,
                    this.Context.PackageName + ".fileprovider",
                    newFile);

                var sendIntent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
                sendIntent.SetType("text/plain");
                sendIntent.PutExtra(Android.Content.Intent.ExtraStream, uri);
                // The read grant lets the app picked in the chooser open the URI without needing
                // storage access of its own.
                sendIntent.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);

                this.StartActivity(Android.Content.Intent.CreateChooser(sendIntent, "Share Network Log"));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error writing or sharing log file: " + ex.Message);
            }
        }
    }
}
