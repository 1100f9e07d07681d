/*
 * Queues or shows alerts depending on whether the platform reports itself loaded, and leaves the
 * actual display to subclasses through PlatformPresentAlertAsync. Alerts requested before load go
 * into PendingAlerts, and the caller gets an already-canceled task. When DidLoad fires, the queue
 * is drained and the alerts are shown one after another. The constructor subscribes to DidLoad, so
 * Dispose is needed to unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Interfaces;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.Common;
using Newtonsoft.Json;

namespace CyleRa.Compete.Alerts.Services
{
    /// <summary>
    /// A platform abstraction of the Alert system.
    /// </summary>
    public abstract class BaseAlertPresenter : IAlertPresenter, IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets the platform service.
        /// </summary>
        /// <value>
        /// The platform service.
        /// </value>
        protected IPlatformService PlatformService => Locator.Get<IPlatformService>();

        /// <summary>
        /// Gets the pending alerts.
        /// </summary>
        /// <value>
        /// The pending alerts.
        /// </value>
        protected Queue<Alert> PendingAlerts { get; }

        #endregion

        #region Lifecycle

        public BaseAlertPresenter()
        {
            PendingAlerts = new Queue<Alert>();

            // PlatformService is resolved through Locator on each access, so it must be registered
            // before any presenter is constructed.
            PlatformService.DidLoad += PlatformDidLoad;
        }

        public void Dispose()
        {
            PlatformService.DidLoad -= PlatformDidLoad;
        }

        #endregion

        #region Alert Presentation

        /// <summary>
        /// Presents the alert asynchronous.
        /// </summary>
        /// <param name="alert">The alert.</param>
        /// <returns>Task&lt;Alerts.Models.AlertAction&gt;.</returns>
        public virtual Task<AlertAction> PresentAlertAsync(Alert alert)
        {
            if (alert == null)
            {
                throw new ArgumentNullException("alert");
            }

            if (!PlatformService.IsLoaded)
            {
                PendingAlerts.Enqueue(alert);

                // A token created already canceled makes Task.FromCanceled return a finished,
                // canceled task. Awaiting it throws TaskCanceledException even though the alert is
                // still shown later.
                var cts = new CancellationToken(true);

                return Task.FromCanceled<AlertAction>(cts);
            }

            var task = PlatformPresentAlertAsync(alert);
            if (alert.OnDismissAction != null)
            {
                // The continuation runs however the task ends, including fault or cancellation.
                // The caller receives the original task, so its awaiter may resume before
                // OnDismissAction has run.
                task.ContinueWith(_ => alert.OnDismissAction());
            }

            return task;
        }

        /// <summary>
        /// Platform implementation of <see cref="PresentAlertAsync"/>.
        /// </summary>
        /// <param name="alert">The alert.</param>
        /// <returns>Task&lt;AlertAction&gt;.</returns>
        protected abstract Task<AlertAction> PlatformPresentAlertAsync(Alert alert);


        #endregion

        #region PlatformService Integration

        protected virtual void PlatformDidLoad(object sender, EventArgs e)
        {
            ProcessPendingAlertsIfNeeded();
        }

        protected virtual Task ProcessPendingAlertsIfNeeded()
        {
            var tcs = new TaskCompletionSource<bool>();

            Task task = Task.FromResult(false);

            while (PendingAlerts.Count > 0)
            {
                var alert = PendingAlerts.Dequeue();

                // Chaining each alert onto the previous task shows them one at a time in queue
                // order; the lambda captures the per-iteration local alert.
                task = task.ContinueWith(t => PlatformPresentAlertAsync(alert)).Unwrap();
            }

            // TrySetResult also runs after a faulted presentation, so the returned task completes
            // successfully.
            task.ContinueWith(_ => tcs.TrySetResult(true));

            return tcs.Task;
        }

        #endregion
    }
}
