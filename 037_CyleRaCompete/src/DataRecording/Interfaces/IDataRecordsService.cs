/*
 * Store for recordings: count, list, create from a name and DeviceData samples, and delete by
 * index or by record.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using CyleRa.Compete.DataProcessing.Interfaces;
using CyleRa.Compete.DataRecording.Models;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.DataRecording.Interfaces
{
    public interface IDataRecordsService
    {
        Task<int> GetDataRecordCount();

        Task<IList<DataRecord>> GetDataRecords();

        /// <summary>
        /// The three optional tags default to Unknown, which is value 0 in SwingTemplate,
        /// DeviceType and DevicePosition alike.
        /// </summary>
        Task<DataRecord> CreateDataRecord(
            string name,
            IList<DeviceData> data,
            SwingTemplate swingTemplate = SwingTemplate.Unknown,
            DeviceType deviceType = DeviceType.Unknown,
            DevicePosition devicePosition = DevicePosition.Unknown);

        /// <summary>
        /// Deletes by list position; the overload below takes the record itself, and both report
        /// the outcome through a bool.
        /// </summary>
        Task<bool> DeleteDataRecord(int deletionIndex);

        Task<bool> DeleteDataRecord(
            DataRecord dataRecord);
    }
}
