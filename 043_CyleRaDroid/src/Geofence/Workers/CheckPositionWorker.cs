/*
 * Runs a burst of geofence refreshes from a WorkManager worker. DoWork works out how many check
 * intervals fit into 15 minutes and starts a timer that calls PositionChecker.CheckPosition on
 * each tick. A background task disposes the timer once the checker signals the shared
 * AutoResetEvent. The checker counts its calls and asks the locator's geofence manager service to
 * refresh geofences for the main facility id on each one. It signals the event after the computed
 * count is reached or on its first exception.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Util;
using CyleRa.Business;
using CyleRa.Business.Geofence;
using CyleRa.Business.Services.Geofence;
using CyleRa.Droid.Geofence.Util;
using CyleRa.Model;

namespace CyleRa.Droid.Geofence.Workers
{
    public class CheckPositionWorker : AndroidX.Work.Worker
    {
        public CheckPositionWorker(Context context, AndroidX.Work.WorkerParameters workerParameters) : base(context, workerParameters)
        {
        }

        public override AndroidX.Work.ListenableWorker.Result DoWork()
        {
            try
            {   
                var managerService = Locator.Get<ICustomGeofenceManagerService>();
                // With the 60000 ms interval, which is nonzero and under 15 minutes, invokeCount =
                // 900000 / 60000 = 15. An interval of zero, or of 15 minutes or more, gives a
                // single call.
                var invokeCount = GeofenceSettings.GeofenceCheckPositionMillisInterval < 15 * 60 * 1000 && GeofenceSettings.GeofenceCheckPositionMillisInterval != 0 ? 15 * 60 * 1000 / GeofenceSettings.GeofenceCheckPositionMillisInterval : 1; 

                AutoResetEvent autoEvent = new AutoResetEvent(false);
                var checkPosition = new PositionChecker(invokeCount);
                // A due time of 0 runs the first check at once, then once per interval. autoEvent
                // is passed as the state argument to every callback.
                System.Threading.Timer checkPositionTimer = new System.Threading.Timer(checkPosition.CheckPosition, autoEvent, 0, GeofenceSettings.GeofenceCheckPositionMillisInterval);

                // DoWork does not wait for this task. It returns success right after scheduling,
                // so the checks continue on timer threads after the worker has finished.
                System.Threading.Tasks.Task.Run(() =>
                {
                    autoEvent.WaitOne();
                    checkPositionTimer.Dispose();
                });

                return AndroidX.Work.ListenableWorker.Result.InvokeSuccess();
            }
            catch (Exception ex)
            {
                Log.Error(nameof(CheckPositionWorker), ex.Message);
                return AndroidX.Work.ListenableWorker.Result.InvokeFailure();
            }            
        }
    }

    class PositionChecker
    {
        private long invokeCount;
        private long maxCount; 

        public PositionChecker(long count)
        {
            invokeCount = 0;
            maxCount = count;
        }

        public void CheckPosition(Object stateInfo)
        {
            AutoResetEvent autoEvent = (AutoResetEvent)stateInfo; 

            try
            {
                invokeCount++;
                var managerService = Locator.Get<ICustomGeofenceManagerService>();
                managerService.RefreshGeofencesCourseApps((long)(int)CyleraConfigConstant.MainFacilityId.Value);
                // Reaching maxCount resets the counter and signals the event, which lets the
                // waiting task dispose the timer.
                if (invokeCount >= maxCount)
                {
                    invokeCount = 0;
                    autoEvent.Set();
                }
            }
            catch (Exception ex)
            {
                Log.Error(nameof(PositionChecker), ex.Message);
                autoEvent.Set();
            }
        }
    }
}
