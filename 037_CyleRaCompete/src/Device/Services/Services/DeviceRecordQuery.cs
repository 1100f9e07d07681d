/*
 * Filters a data provider's records by an inclusive time window and an optional count cap. Outside
 * subclasses, instances come only from the nested Builder, because the constructor and property
 * setters are protected. Builder defaults to the full DateTime range and a limit of 0, which means
 * no cap. ExecuteQuery scans the provider's snapshot in its given order and stops at the cap, so a
 * limit keeps the first matches found rather than the latest.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.Device.Services.Services
{
    public class DeviceRecordQuery
    {
        public DateTime TimeRangeStart { get; protected set; }
        public DateTime TimeRangeEnd { get; protected set; }
        public int Limit { get; protected set; }

        protected DeviceRecordQuery() { }

        public IEnumerable<DeviceData> ExecuteQuery(IDeviceDataProvider dataRecordProvider)
        {
            var recordList = new List<DeviceData>();

            // A null provider, or null Data, yields an empty result instead of throwing.
            IList<DeviceData> dataList = dataRecordProvider?.Data ?? new List<DeviceData>();
            foreach (var record in dataList)
            {
                // Checked before matching: with Limit 3, the loop breaks on the first record
                // examined after the third match.
                if (Limit > 0 && recordList.Count >= Limit)
                {
                    break;
                }

                // Both bounds are inclusive, so a record stamped exactly at TimeRangeEnd is kept.
                if (record.Time >= TimeRangeStart && record.Time <= TimeRangeEnd)
                {
                    recordList.Add(record);
                }
            }

            return recordList;
        }

        public class Builder
        {
            protected DateTime timeRangeStart = DateTime.MinValue;
            protected DateTime timeRangeEnd = DateTime.MaxValue;
            protected int limit;

            public DeviceRecordQuery Build()
            {
                return new DeviceRecordQuery
                {
                    TimeRangeStart = timeRangeStart,
                    TimeRangeEnd = timeRangeEnd,
                    Limit = limit
                };
            }

            public Builder SetTimeRange(DateTime start, DateTime end)
            {
                // A reversed pair is silently ignored, and the previous bounds stay in place.
                if (start <= end)
                {
                    timeRangeStart = start;
                    timeRangeEnd = end;
                }

                return this;
            }

            public Builder SetTimeRange(DateTime startTime, TimeSpan spanAfter)
            {
                timeRangeStart = startTime;
                // Unlike the two-date overload, this does no ordering check. DateTime.Add throws
                // ArgumentOutOfRangeException when the result passes MaxValue.
                timeRangeEnd = startTime.Add(spanAfter);
                return this;
            }

            public Builder SetTimeRange(TimeSpan spanBefore, DateTime endTime)
            {
                timeRangeEnd = endTime;
                // With a one-hour span and an end of 12:00, the start becomes 11:00.
                timeRangeStart = endTime.Subtract(spanBefore);
                return this;
            }

            public Builder SetLimit(int limit)
            {
                // Negative values are ignored and keep the old limit; 0 restores "no cap".
                if (limit >= 0)
                {
                    this.limit = limit;
                }

                return this;
            }
        }
    }
}
