/*
 * Drives a view that lists logged geofence sessions. Each log group from GeofenceLogger becomes a
 * GofenceSessionItem, the list goes to the view manager, and the first session is selected.
 * Selecting a session redraws the map with that session's enter geofence. Loading and clearing run
 * on the thread pool, and every view call is marshalled through InvokeOnMainTread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Geofence.Common.Provider;

namespace CyleRa.Business.Services.Geofence.Qa
{
    public class GeofenceReportLogViewModel
    {
        protected readonly IGeofenceReportLogViewManager viewManager;
        protected readonly GeofenceLogger logger;
        protected IGeofenceGeneralProvider Service => Locator.Get<IGeofenceGeneralProvider>();

        public GeofenceReportLogViewModel(IGeofenceReportLogViewManager viewManager)
        {
            this.viewManager = viewManager;
            // Each view model creates its own logger, and all loads and clears go through it.
            this.logger = new GeofenceLogger();
        }

        /// <summary>
        /// Sets busy on the main thread, then loads on the thread pool; results, errors and the
        /// busy reset come back through InvokeOnMainTread.
        /// </summary>
        public void Load()
        {
            viewManager.InvokeOnMainTread(() => viewManager.IsBusy(true));
            Task.Run(this.LoadAsync);
        }

        protected async Task LoadAsync()
        {
            try
            {
                var groups = await logger.GetAllAsync();
                var sessions = new List<GofenceSessionItem>();

                foreach (var group in groups)
                {
                    // Passing SelectSessionAction lets a session's OnClick select itself.
                    var session = new GofenceSessionItem(group, this.SelectSessionAction);
                    // Initialize pulls the enter and exit logs out of the group's own list.
                    session.Initialize();
                    sessions.Add(session);
                }

                // The view receives the full list before the first session is selected.
                viewManager.InvokeOnMainTread(() => viewManager.GeofenceLogResponse(sessions));

                if (sessions.Count > 0)
                {
                    var sessionFirst = sessions.First();
                    this.SelectSessionAction(sessionFirst);
                }
            }
            catch (Exception ex)
            {
                viewManager.InvokeOnMainTread(() => viewManager.ShowError(ex));
            }

            // Runs after both success and failure, because the catch does not rethrow.
            viewManager.InvokeOnMainTread(() => viewManager.IsBusy(false));
        }

        protected virtual void SelectSessionAction(GofenceSessionItem session)
        {
            viewManager.InvokeOnMainTread(() =>
            {
                viewManager.ClearMap();
                viewManager.ClearCircle();
                // A session titled "abc" shows "Geofence (abc)".
                viewManager.UpdateTitle("Geofence (" + session.Title + ")");
                viewManager.DrawGeofenceCircle(session.EnterGeofence,
                    session.EnterGeofence.Radius + this.Service.MaxAllowedDistanceThresholdInMeters);
                viewManager.OnSelectSession(session);
            });
        }

        public void ClearAll()
        {
            Task.Run(async () =>
            {
                viewManager.InvokeOnMainTread(() => viewManager.IsBusy(true));
                // Holds the busy state for a second before clearing and again before releasing it.
                await Task.Delay(1000);

                try
                {
                    await logger.ClearCacheAsync();
                    // Load returns at once and reloads in the background, with its own busy
                    // toggling running alongside this method's.
                    this.Load();
                }
                catch (Exception ex)
                {
                    viewManager.InvokeOnMainTread(() => viewManager.ShowError(ex));
                }

                await Task.Delay(1000);
                viewManager.InvokeOnMainTread(() => viewManager.IsBusy(false));
            });
        }
    }
}
