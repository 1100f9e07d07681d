using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.DataRecording.Interfaces;
using CyleRa.Compete.DataRecording.Models;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.DataRecording.Services
{
    /// <summary>
    /// Keeps the recorded swings in memory only, for as long as the app runs.
    /// </summary>
    public class TransientMemoryDataRecordsService : IDataRecordsService
    {
        private readonly List<DataRecord> records = new List<DataRecord>();

        public Task<int> GetDataRecordCount()
        {
            lock (records)
            {
                return Task.FromResult(records.Count);
            }
        }

        public Task<IList<DataRecord>> GetDataRecords()
        {
            lock (records)
            {
                return Task.FromResult<IList<DataRecord>>(records.ToList());
            }
        }

        public Task<DataRecord> CreateDataRecord(string name, IList<DeviceData> data, SwingTemplate swingTemplate = SwingTemplate.Unknown, DeviceType deviceType = DeviceType.Unknown, DevicePosition devicePosition = DevicePosition.Unknown)
        {
            var record = new DataRecord
            {
                Id = Guid.NewGuid().ToString(),
                Name = name,
                Data = data?.ToList() ?? new List<DeviceData>(),
                SwingTemplate = swingTemplate,
                DeviceType = deviceType,
                DevicePosition = devicePosition
            };

            lock (records)
            {
                records.Add(record);
            }

            return Task.FromResult(record);
        }

        public Task<bool> DeleteDataRecord(int deletionIndex)
        {
            lock (records)
            {
                if (deletionIndex < 0 || deletionIndex >= records.Count)
                {
                    return Task.FromResult(false);
                }

                records.RemoveAt(deletionIndex);
                return Task.FromResult(true);
            }
        }

        public Task<bool> DeleteDataRecord(DataRecord dataRecord)
        {
            lock (records)
            {
                return Task.FromResult(records.Remove(dataRecord));
            }
        }
    }
}
