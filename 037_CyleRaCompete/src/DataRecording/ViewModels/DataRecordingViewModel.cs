/*
 * Records device sensor data for a view. Initialize gives the data and movement services a shared
 * update interval, and ViewActivated and ViewDeactivated attach and detach the data and double-tap
 * handlers. ToggleRecording, reached directly or by a double tap, starts or stops the data service
 * and stamps start and stop times, which decide whether saving is allowed. Each incoming sample is
 * timed relative to the start and passed to the view on the UI thread. SaveRecording hands the
 * collected data to the records service and reports the result to the view.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.DataRecording.Interfaces;
using CyleRa.Compete.DataProcessing.Detectors;

namespace CyleRa.Compete.DataRecording.ViewModels
{
    public class DataRecordingViewModel : BaseViewModel
    {
        private const int SampleRate = 20;

        private DateTime? recordingStartTime;
        private DateTime? recordingStopTime;

        protected IDataRecordingViewManager ViewManager { get; }

        protected IDeviceDataService DataService { get; }

        protected IDataRecordsService RecordsService { get; }

        protected IDeviceMovementManager MovementManager { get; }

        protected DeviceDoubleTapDetector DoubleTapDetector { get; }

        /// <summary>
        /// The label follows the data service's own updating flag, not the stored timestamps.
        /// </summary>
        public string RecordingActionText => DataService.IsUpdatingData ? "Stop Recording" : "Start Recording";

        /// <summary>
        /// True only once a start has been followed by a stop; StartRecording clears the stop time,
        /// so saving stays disabled while a recording runs.
        /// </summary>
        public bool SaveRecordingActionEnabled => recordingStartTime.HasValue && recordingStopTime.HasValue;

        public DataRecordingViewModel(IDataRecordingViewManager viewManager, IDeviceDataService dataService, IDataRecordsService recordsService, IDeviceMovementManager movementManager, DeviceDoubleTapDetector doubleTapDetector)
            : base (viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            DataService = dataService ?? throw new ArgumentNullException(nameof(dataService));
            RecordsService = recordsService ?? throw new ArgumentNullException(nameof(recordsService));
            MovementManager = movementManager ?? throw new ArgumentNullException(nameof(movementManager));
            DoubleTapDetector = doubleTapDetector ?? throw new ArgumentNullException(nameof(doubleTapDetector));
        }

        public override void Dispose()
        {
            base.Dispose();

            StopRecording();
            // Must come after StopRecording, which restarts movement updates; in the other order
            // movement would keep running after disposal.
            MovementManager.StopUpdatingMovement();
        }

        public void Initialize()
        {
            // 1.0 keeps the division in floating point: 1.0 / 20 gives 0.05, where 1 / 20 would
            // give 0.
            var updateInterval = 1.0 / SampleRate;

            // Configure services
            DataService.UpdateInterval = updateInterval;
            MovementManager.UpdateInterval = updateInterval;
        }

        public void ViewActivated()
        {
            DataService.DataUpdated += OnDataUpdated;
            DoubleTapDetector.Detected += OnDoubleTapDetected;
            MovementManager.StartUpdatingMovement();
        }

        public void ViewDeactivated()
        {
            DataService.DataUpdated -= OnDataUpdated;
            DoubleTapDetector.Detected -= OnDoubleTapDetected;

            StopRecording();
            // The view refreshes its controls so the button text and save state match the stopped
            // recording.
            RunOnUiThread(ViewManager.UpdateUiControls);

            MovementManager.StopUpdatingMovement();
        }

        public void ToggleRecording()
        {
            // The choice rests on the service flag, so a service left updating by any path is
            // stopped here.
            if (DataService.IsUpdatingData)
            {
                StopRecording();
            }
            else
            {
                StartRecording();
            }

            RunOnUiThread(ViewManager.UpdateUiControls);
        }

        public void SaveRecording(string recordingName, SwingTemplate swingTemplate, DeviceType deviceType, DevicePosition devicePosition)
        {
            var data = DataService.Data;
            // A null list makes the comparison false, as does an empty one, so nothing is saved
            // and no callback runs.
            if (data?.Count > 0)
            {
                var createTask = RecordsService.CreateDataRecord(recordingName, data, swingTemplate, deviceType, devicePosition);
                // Only a task that ran to completion reaches the view; a faulted one is shown as
                // an error, and a cancelled one carries no error to show.
                createTask.ContinueWith(t =>
                {
                    // Callback called on background thread, so we need to run logic on UI thread
                    if (t.Status == TaskStatus.RanToCompletion)
                    {
                        RunOnUiThread(() => ViewManager.OnDataRecordCreated(t.Result));
                    }
                    else if (t.IsFaulted)
                    {
                        // A faulted task's Exception is an AggregateException, so its inner
                        // exception is the error handed on.
                        RunOnUiThread(() => HandleError(t.Exception.InnerException));
                    }
                });
            }
        }

        protected void StartRecording()
        {
            RunOnUiThread(ViewManager.OnDataRecordingStarted);
            // The start time is set and the stop time cleared before any data flows, so samples
            // are timed from this start.
            recordingStartTime = DateTime.UtcNow;
            recordingStopTime = null;

            // Earlier samples are dropped so the saved data holds only this recording.
            DataService.ClearData();
            DataService.StartUpdatingData();
        }

        protected void StopRecording()
        {
            RunOnUiThread(ViewManager.OnDataRecordingStopped);
            DataService.StopUpdatingData();
            recordingStopTime = DateTime.UtcNow;

            // Movement updates resume once recording ends.
            MovementManager.StartUpdatingMovement();
        }

        private void OnDataUpdated(object sender, Device.Data.Models.DeviceData deviceData)
        {
            // With a start time, a sample taken 1.5 s after it gives 1.5; with none, the current
            // time is used, giving a value near zero.
            var relativeTimestamp = (deviceData.Time - (recordingStartTime ?? DateTime.UtcNow)).TotalSeconds;

            RunOnUiThread(() =>
            {
                ViewManager.OnDataUpdated(relativeTimestamp, deviceData);
            });
        }

        private void OnDoubleTapDetected(object sender, EventArgs e)
        {
            ToggleRecording();
            RunOnUiThread(ViewManager.OnDoubleTapDetected);
        }
    }
}
