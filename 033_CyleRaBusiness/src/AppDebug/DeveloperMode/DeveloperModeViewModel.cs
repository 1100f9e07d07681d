/*
 * Drives the developer-mode menu. Load builds a fixed list of items that all click through OnClick
 * and hands the list to the view manager. OnClick asks for confirmation before a deliberate crash,
 * offers an update check that starts App Center setup, and otherwise asks the view manager to open
 * the screen for that type. Every view call goes through ExecuteActionOnUiThread, which reports a
 * failure back to the view. Dispose drops the list and both collaborators.
 */
using System;
using System.Collections.Generic;
using CyleRa.Business.Common;
using CyleRa.Model;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public class DeveloperModeViewModel : IDisposable
    {
        protected IDeveloperModeViewManager viewManager;
        protected IDeveloperModeServiceProvider serviceProvider;
        protected List<DeveloperModeItem> items;
        protected IAlertService AlertService => Locator.Get<IAlertService>();
      

        public DeveloperModeViewModel(IDeveloperModeViewManager viewManager,
            IDeveloperModeServiceProvider serviceProvider)
        {
            this.viewManager = viewManager;
            this.serviceProvider = serviceProvider;
        }

        public virtual void Load()
        {
            // Each item sends its own type back to OnClick, and the order here is the order the
            // view receives.
            items = new List<DeveloperModeItem>()
            {
                new DeveloperModeItem(DeveloperModeItemType.PmpReportSettings, OnClick),
                new DeveloperModeItem(DeveloperModeItemType.GeofenceLogs, OnClick),
                new DeveloperModeItem(DeveloperModeItemType.DeviceLogs, OnClick),
                new DeveloperModeItem(DeveloperModeItemType.AnalyticsLogs, OnClick),
                new DeveloperModeItem(DeveloperModeItemType.SimulatedCrash, OnClick),
                new DeveloperModeItem(DeveloperModeItemType.AppleOrGooglePay, OnClick),
                new DeveloperModeItem(DeveloperModeItemType.AppEntry, OnClick),
            };
            ExecuteActionOnUiThread(() => viewManager.RefreshList(items));
        }

        protected virtual void OnClick(DeveloperModeItemType type)
        {
            if (type == DeveloperModeItemType.SimulatedCrash)
            {
                // ProvokeCrash is given to the alert as its callback and throws outside
                // ExecuteActionOnUiThread, so the test exception does not reach the view's
                // OnError.
                AlertService.ShowAlert("Are you sure?", "This action will cause the app to crash... intentionally.", "Do it!", "Cancel", ProvokeCrash);
            }
            else if (type == DeveloperModeItemType.AppUpdate)
            {
                OpenUpdateMessage();
            }
            else
            {
                // Every other type, including the log and settings items, opens a screen that the
                // view manager picks from the type.
                ExecuteActionOnUiThread(() =>
                {
                    viewManager.OpenView(type);
                });            
            }
        }

        protected virtual void OpenUpdateMessage()
        {
            AlertService.ShowAlert("Check for update?", "This action will check for update, maybe will try to sign you in.", "Check Now", "Cancel", EnrollAppCenter);
        }

        protected virtual void EnrollAppCenter()
        {
            // App Center setup is dispatched through the UI wrapper, so an exception that
            // propagates out of the dispatch is reported to the view.
            ExecuteActionOnUiThread(() =>
            {               
                AppCenterConfigs.InitializeAppCenter();
            });
        }

        protected virtual void ProvokeCrash()
        {
            throw new Exception("Test Crash");
        }

        /// <summary>
        /// Every UI action is routed through the view manager. Failures are reported back to the
        /// view through the view manager once, without routing them through this method again.
        /// </summary>
        protected virtual void ExecuteActionOnUiThread(Action action)
        {
            try
            {
                viewManager.ExecuteActionOnUiThread(action);
            }
            catch (Exception ex)
            {
                // The field is copied into a local, so the error lambda still holds the manager if
                // Dispose clears viewManager before the lambda runs.
                var manager = viewManager;
                try
                {
                    // If reporting the error also fails, that second exception is dropped here and
                    // nothing is retried.
                    manager?.ExecuteActionOnUiThread(() => manager.OnError(ex));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// After this, ExecuteActionOnUiThread meets a null field and the catch finds no manager to
        /// report to, so later UI calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            items = null;
            viewManager = null;
            serviceProvider = null;
        }
    }
}
