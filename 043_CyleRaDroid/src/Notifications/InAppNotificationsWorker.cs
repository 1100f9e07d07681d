/*
 * WorkManager worker that refreshes in-app notifications by calling the in-app notifications
 * service's download method, which is resolved from the Locator each time it is used.
 */
using Android.Content;
using AndroidX.Work;
using CyleRa.Business;
using CyleRa.Business.Inbox;
using CyleRa.Business.Service;
using System;
using System.Threading.Tasks;

namespace CyleRa.Droid.Notifications
{
    public class InAppNotificationsWorker : Worker
    {
        private IInAppNotificationsService _notificationsService => Locator.Get<IInAppNotificationsService>();

        public InAppNotificationsWorker(Context context, WorkerParameters workerParams)
            : base(context, workerParams) { }

        public override Result DoWork()
        {
            try
            {
                // The download is started without waiting, so success is returned as soon as it is
                // queued. Failures inside the download do not reach the catch below.
                Task.Run(DownloadNotificationsAsync);

                return Result.InvokeSuccess();
            }
            catch (Exception e)
            {
                // Failures in starting the work are logged with this class and method name, and
                // InvokeRetry asks WorkManager to reschedule the worker.
                ExceptionService.LogException(e, nameof(InAppNotificationsWorker), nameof(DoWork));

                return Result.InvokeRetry();
            }
        }

        private async Task DownloadNotificationsAsync()
        {
            await _notificationsService.TryDownloadAllNotificationsAsync();
        }
    }
}
