/*
 * Keeps the latest location sample and the latest movement sample pushed in by callers. Each
 * aggregation pairs them into a new record and appends it to a rolling history of at most
 * DataCapacity entries. Two locks split the state: dataLock guards the two latest samples and
 * listLock guards the history, so reading Data does not contend with sensor writes. If aggregation
 * runs before any matching sample has arrived, the record's Location and Movement stay null.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.Device.Data.Services
{
    public class DeviceDataAggregator : ISensorDataAggregator, IDeviceDataProvider, IDisposable
    {
        /// <summary>
        /// History cap. Once it is exceeded, each add drops the oldest entry: the 3601st add
        /// removes index 0 and leaves 3600 records.
        /// </summary>
        private const int DataCapacity = 3600;

        protected LocationData locationData;
        protected MovementData movementData;

        /// <summary>
        /// Guards locationData and movementData only, while listLock guards dataRecords. Neither
        /// method holds both locks at once.
        /// </summary>
        protected ReaderWriterLockSlim dataLock = new ReaderWriterLockSlim();
        protected ReaderWriterLockSlim listLock = new ReaderWriterLockSlim();
        protected IList<DeviceData> dataRecords = new List<DeviceData>();

        /******************************
         * Constructor
         *******************************/

        public DeviceDataAggregator()
        {
            locationData = null;
            movementData = null;
        }

        /******************************
         * IDisposable Implementation
         *******************************/

        public virtual void Dispose()
        {
        }

        /******************************
         * IDeviceDataProvider Implementation
         *******************************/

        public IList<DeviceData> Data
        {
            get
            {
                listLock.EnterReadLock();

                try
                {
                    // Returns a copy, so callers can enumerate after the lock is released without
                    // seeing later adds, trims or clears.
                    return new List<DeviceData>(dataRecords);
                }
                finally
                {
                    listLock.ExitReadLock();
                }
            }
        }

        public void ClearData()
        {
            listLock.EnterWriteLock();

            try
            {
                dataRecords.Clear();
            }
            finally
            {
                listLock.ExitWriteLock();
            }
        }

        /******************************
         * ISensorDataAggregator Implementation
         *******************************/

        public virtual void PutSensorData(SensorData deviceData)
        {
            // A null sample is ignored and leaves both stored samples unchanged.
            if (deviceData == null) { return; }

            dataLock.EnterWriteLock();

            try
            {
                // Only the matching field is overwritten; a sample that is neither type is
                // accepted and changes nothing.
                LocationData l = deviceData as LocationData;
                if (l != null)
                {
                    locationData = l;
                }

                MovementData m = deviceData as MovementData;
                if (m != null)
                {
                    movementData = m;
                }
            }
            finally
            {
                dataLock.ExitWriteLock();
            }
        }

        public bool TryAggregateSensorData(out DeviceData deviceData)
        {
            deviceData = null;

            dataLock.EnterReadLock();

            try
            {
                // Both fields are read under one read lock, so the record pairs samples that were
                // current together at that moment.
                deviceData = new DeviceData
                    {
                        Location = locationData,
                        Movement = movementData
                    };
            }
            finally
            {
                dataLock.ExitReadLock();
            }

            // Taken only after dataLock is released, so sensor writes are not blocked while the
            // history is updated.
            listLock.EnterWriteLock();

            try
            {
                if (deviceData != null)
                {
                    dataRecords.Add(deviceData);
                    if (dataRecords.Count > DataCapacity)
                    {
                        // Removing from the front of a List shifts every remaining element, so
                        // each trim at full capacity costs one pass over the list.
                        dataRecords.RemoveAt(0);
                    }
                }
            }
            finally
            {
                listLock.ExitWriteLock();
            }

            return deviceData != null;
        }
    }
}
