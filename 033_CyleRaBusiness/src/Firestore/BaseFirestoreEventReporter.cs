/*
 * Collects click, impression and purchase events into one batch kept under a single key in
 * Akavache's LocalMachine blob cache, and passes that batch to a subclass once it has aged past
 * the configured interval. The public report methods build a record holding an "event" key and
 * queue ReportPmpEventAsync on the thread pool. That method loads or creates the cached batch,
 * updates the session and batch ids, appends the enriched record when custom analytics is enabled,
 * flushes if due and writes the batch back. GetPmpLogsAsync and ClearPmpLogsAsync read or remove
 * that same cache entry.
 */
using Akavache;
using CyleRa.Business.Common;
using Cylera.Mobile.Services.Common.Providers;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace CyleRa.Business.Firestore
{
    public abstract class BaseFirestoreEventReporter : IFirestoreEventReporter
    {
        protected const string PmpCacheKey = "PmpCacheKey";

        /// <summary>
        /// Called with the whole batch only when it has expired and custom analytics is enabled;
        /// Records, BatchId and the date numbers are reset right after it returns, so reading the
        /// batch later sees the new values.
        /// </summary>
        protected abstract void ReportPmpLogs(PmpLogsBatch batch);

        protected virtual IBlobCache Cache => BlobCache.LocalMachine;

        protected virtual IDeviceInfoService DeviceInfoService => Locator.Get<IDeviceInfoService>();

        protected virtual ICustomAnalyticsSettings CustomAnalyticsSettings => Locator.Get<ICustomAnalyticsSettings>();

        protected virtual IChannelIdProvider ChannelIdProvider => Locator.Get<IChannelIdProvider>();

        protected virtual string CollectionEventsName => "pmp_events";

        protected virtual string BatchStartFieldName => "start_date_id";

        protected virtual string BatchEndFieldName => "end_date_id";

        protected virtual string BatchChannelIdFieldName => "channel_id";

        protected virtual string CollectionName
        {
            get
            {
                // The yyyyMM suffix makes the name change at the start of each UTC month.
                return $"pmp_logs_{DateTime.UtcNow:yyyyMM}";
            }
        }

        public virtual void ReportPmpClickEvent(string facilityId, string courseName)
        {
            this.ReportPmpEvent(facilityId, courseName, new Dictionary<string, string> { { "event", "pmp_click" } });
        }

        public virtual void ReportPmpImpressionEvent(string facilityId, string courseName)
        {
            this.ReportPmpEvent(facilityId, courseName, new Dictionary<string, string> { { "event", "pmp_impression" } });
        }

        public virtual void ReportPmpPurchaseEvent(string facilityId, string courseName, int playerCount, Action onRecordedAction)
        {
            // Records hold only strings, so the player count is stored as text.
            ReportPmpEvent(facilityId, courseName, new Dictionary<string, string>{ { "event", "pmp_purchase" }, { "player_count", $"{playerCount}" }}, onRecordedAction);
        }

        protected virtual void ReportPmpEvent(string facilityId, string courseName, IDictionary<string, string> record, Action onRecordedAction = null)
        {
            // The task is not awaited: callers return before the batch is updated, and the async
            // method swallows any exception.
            Task.Run(() => this.ReportPmpEventAsync(facilityId, courseName, record, onRecordedAction));
        }

        protected virtual async Task ReportPmpEventAsync(string facilityId, string courseName, IDictionary<string, string> record, Action onRecordedAction = null)
        {
            try
            {
                // A null or empty record ends the call, so the cache is untouched and the callback
                // is not invoked.
                var isValidPmp = (record?.Count ?? 0) > 0;
                if (!isValidPmp)
                {
                    return;
                }

                var customAnalyticsEnabled = this.CustomAnalyticsSettings?.Enabled ?? false;
                var sessionDurationInMinutes = this.CustomAnalyticsSettings.SessionDurationInMinutes;
                var batchIntervalInMinutes = CustomAnalyticsSettings.BatchIntervalInMinutes;

                // The trailing ?? covers a null value stored under the key.
                var pmpLogsBatch = await Cache.GetOrCreateObject(PmpCacheKey, () => new PmpLogsBatch()) ?? new PmpLogsBatch();

                pmpLogsBatch.ChannelId = this.ChannelIdProvider?.ChannelId;

                var now = DateTime.UtcNow;

                // Zero ticks mean unset, so the first event starts both the session and the batch
                // at the current time.
                pmpLogsBatch.SessionId = pmpLogsBatch.SessionId > 0 ? pmpLogsBatch.SessionId : now.Ticks;
                pmpLogsBatch.BatchId = pmpLogsBatch.BatchId > 0 ? pmpLogsBatch.BatchId : now.Ticks;
                pmpLogsBatch.Records = pmpLogsBatch.Records ?? new List<IDictionary<string, string>>();
                pmpLogsBatch.FacilitiesClicks = pmpLogsBatch.FacilitiesClicks ?? new HashSet<string>();

                if(record.TryGetValue("event", out var eventValue))
                {
                    if(eventValue == "pmp_click")
                    {
                        // A purchase whose facility is not in this set returns early, before the
                        // batch is saved or the callback runs.
                        pmpLogsBatch.FacilitiesClicks.Add(facilityId);
                    }
                    else if(eventValue == "pmp_purchase")
                    {
                        var hasClickedOnFacility = pmpLogsBatch.FacilitiesClicks.Contains(facilityId);
                        
                        if(!hasClickedOnFacility)
                        {
                            // interaction not valid
                            return;
                        }
                    }
                }

                // Worked example: a session started at minute 600 with a 30 minute duration
                // expires at minute 631 (630 < 631) but not at 630.
                var sessionMinuteInTheYear = GetMinuteOftheYear(now);
                var currentSessionMinuteInTheYear = GetMinuteOftheYear(new DateTime(pmpLogsBatch.SessionId, DateTimeKind.Utc));
                var sessionIsExpired = currentSessionMinuteInTheYear + sessionDurationInMinutes < sessionMinuteInTheYear;

                if (sessionIsExpired)
                {
                    pmpLogsBatch.SessionId = now.Ticks;
                    pmpLogsBatch.FacilitiesClicks = new HashSet<string>();
                }

                // When disabled, no record is kept and only the session, dates and batch timing
                // are updated; the Add calls change the caller's dictionary in place.
                if (customAnalyticsEnabled)
                {
                    var deviceId = await this.DeviceInfoService.GetDeviceInstallationIdAsync();
                    record.Add("device_id", deviceId);
                    record.Add("date", $"{now:u}");
                    record.Add("facility_id", facilityId);
                    record.Add("facility_name", courseName);
                    record.Add("session_id", $"{pmpLogsBatch.SessionId}");

                    pmpLogsBatch.Records.Add(record);
                }

                // The start number stays at the first event since the last flush, while the end
                // number moves with each event.
                pmpLogsBatch.EndFormattedDate = ToDateNumber(now);

                pmpLogsBatch.StartFormattedDate = pmpLogsBatch.StartFormattedDate == 0 
                    ? pmpLogsBatch.EndFormattedDate 
                    : pmpLogsBatch.StartFormattedDate;

                var batchDateTime = new DateTime(pmpLogsBatch.BatchId, DateTimeKind.Utc);
                var batchMinuteInTheYear = GetMinuteOftheYear(batchDateTime);
                // The batch expiry check uses the same minute arithmetic as the session check,
                // measured from the time the batch began.
                var batchIsExpired = batchMinuteInTheYear + batchIntervalInMinutes < sessionMinuteInTheYear;

                if (batchIsExpired)
                {
                    if (customAnalyticsEnabled)
                    {
                        this.ReportPmpLogs(pmpLogsBatch);
                    }
                    // The batch is reset even when analytics is disabled; a zero start lets the
                    // next event set its own day as the start.
                    pmpLogsBatch.Records = new List<IDictionary<string, string>>();
                    pmpLogsBatch.BatchId = now.Ticks;
                    pmpLogsBatch.StartFormattedDate = 0;
                    pmpLogsBatch.EndFormattedDate = 0;
                }

                // The callback runs only after this write completes.
                await Cache.InsertObject(PmpCacheKey, pmpLogsBatch);

                onRecordedAction?.Invoke();
            }
            catch (Exception)
            {
            }
        }

        protected virtual long ToDateNumber(DateTime dateTime)
        {
            var year = dateTime.Year; //yyyy
            var dayNumber = dateTime.DayOfYear; //DDD 
            // The day is padded to three digits, so day 7 gives the year followed by 007, and the
            // numbers sort in date order.
            return long.Parse($"{year}{dayNumber:D3}");
        }

        protected virtual int GetMinuteOftheYear(DateTime date)
        {
            // Example: day 2 at 01:05 gives ((1 * 24 + 1) * 60) + 5 = 1505.
            return (((date.DayOfYear - 1)* 24 + date.Hour) * 60) + date.Minute;
        }

        public virtual async Task ClearPmpLogsAsync()
        {
            // After removal, the next event or read creates a fresh batch.
            await this.Cache.Invalidate(PmpCacheKey);
        }

        public virtual async Task<PmpLogsBatch> GetPmpLogsAsync()
        {
            // When no entry exists, GetOrCreateObject also stores the new empty batch.
            return await this.Cache.GetOrCreateObject(PmpCacheKey, () => new PmpLogsBatch()) ?? new PmpLogsBatch();
        }
    }
}
