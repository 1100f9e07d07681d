/*
 * Asynchronous upload of one DataRecord, with no result beyond completion of the returned Task.
 */
using System.Threading.Tasks;
using CyleRa.Compete.DataRecording.Models;

namespace CyleRa.Compete.DataRecording.Interfaces
{
    public interface IDataRecordUploader
    {
        Task UploadDataRecord(DataRecord dataRecord);
    }
}
