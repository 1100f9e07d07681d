/*
 * Saved recordings list, told when records load, when one is deleted at an index, and when one is
 * selected.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.DataRecording.Models;

namespace CyleRa.Compete.DataRecording.ViewModels
{
    public interface ISavedDataRecordsViewManager : IBaseViewManager
    {
        void OnDataRecordsLoaded();

        void OnDataRecordDeleted(int deletionIndex);

        void OnDataRecordSelected(DataRecord dataRecord);
    }
}
