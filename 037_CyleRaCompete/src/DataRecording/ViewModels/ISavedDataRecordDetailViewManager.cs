/*
 * Detail screen for one saved recording, told of upload success, upload failure with its
 * Exception, or deletion.
 */
using System;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.DataRecording.ViewModels
{
    public interface ISavedDataRecordDetailViewManager : IBaseViewManager
    {
        void OnDataRecordUploadSuccess();

        void OnDataRecordUploadFailure(Exception error);

        void OnDataRecordDeleted();
    }
}
