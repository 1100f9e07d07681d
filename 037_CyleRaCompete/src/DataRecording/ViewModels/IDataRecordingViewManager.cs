/*
 * Recording screen callbacks: control refresh, start and stop, each new DeviceData sample with its
 * timestamp, a created DataRecord, and a detected double tap.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.DataRecording.Models;
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.DataRecording.ViewModels
{
    public interface IDataRecordingViewManager : IBaseViewManager
    {
        void UpdateUiControls();

        void OnDataRecordingStarted();

        void OnDataRecordingStopped();

        void OnDataUpdated(
            double timestamp,
            DeviceData deviceData);

        void OnDataRecordCreated(DataRecord dataRecord);

        void OnDoubleTapDetected();
    }
}
