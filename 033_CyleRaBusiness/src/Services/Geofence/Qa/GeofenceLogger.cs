/*
 * Records geofence enter, exit and user-position events in Akavache's LocalMachine cache, tags
 * each with a session key, and reads them back grouped by session. The three Log methods build a
 * log object and pass its save to GeofenceTaskExecutor. Before saving, the session is resolved: an
 * enter log always opens a new session, whose key is stored under "ActiveSessionCacheKey", while
 * other logs reuse that stored key. Each enter also queues pruning of sessions beyond the
 * configured maximum, together with their logs. GetAllAsync merges the three log types, drops
 * repeated positions and returns one ordered list per session.
 */
using Akavache;
using CyleRa.Business.Service;
using SolreZo.AppConfig;
using Cylera.Geofence.Common.Model;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.Linq;
using System;
using System.Collections.Generic;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.Services.Geofence.Qa
{
    public class GeofenceLogger
    {
        protected GeofenceTaskExecutor taskExecutor;
        protected IBlobCache Cache => BlobCache.LocalMachine;
        /// <summary>
        /// When Config is null, ClearOldSessionsAsync falls back to a limit of five sessions.
        /// </summary>
        protected virtual GeoFenceConfig Config => AppConfigService.Configs.GeoFence;

        public bool IsRunning => taskExecutor.IsRunning;

        public GeofenceLogger()
        {
            taskExecutor = new GeofenceTaskExecutor();
        }

        //Object enter geofence
        public virtual void LogEnterGeofence(GeofenceDetails geofence)
        {
            EnterGeofenceLog log = new EnterGeofenceLog
            {
                GeofenceId = geofence.FacilityName,
                Radius = geofence.RadiusInMeters,
                Lat = geofence.Location.Latitude,
                Lon = geofence.Location.Longitude
            };

            taskExecutor.Execute(
                () => SaveInCacheAsync(log)
            );

            // This is queued after the save, so the session the enter log opens can already count
            // toward the limit.
            taskExecutor.Execute(
                () => ClearOldSessionsAsync()
            );
        }

        //Object exit geofence
        public virtual void LogExitGeofence(GeofenceDetails geofence)
        {
            ExitGeofenceLog log = new ExitGeofenceLog
            {
                GeofenceId = geofence.FacilityName,
                Radius = geofence.RadiusInMeters,
                Lat = geofence.Location.Latitude,
                Lon = geofence.Location.Longitude
            };

            taskExecutor.Execute(
                () => SaveInCacheAsync(log)
            );
        }

        //Object user location
        public virtual void LogUserLocation(GeofenceDetails geofence, GeoCoordinate position, bool isReportedToApi)
        {
            UserPositionLog log = new UserPositionLog
            {
                IsReportedToApi = isReportedToApi,
                Lat = position.Latitude,
                Lon = position.Longitude
            };

            taskExecutor.Execute(
                () => SaveInCacheAsync(log)
            );
        }

        //Gettings all info (cached)
        public virtual async Task<List<List<GeofenceInfoLog>>> GetAllAsync()
        {
            List<List<GeofenceInfoLog>> logs = new List<List<GeofenceInfoLog>>();
            try
            {
                IEnumerable<GeofenceInfoLog> enterLogs = await Cache.GetAllObjects<EnterGeofenceLog>();
                IEnumerable<GeofenceInfoLog> userPositionLogs = await Cache.GetAllObjects<UserPositionLog>();
                IEnumerable<GeofenceInfoLog> exitLogs = await Cache.GetAllObjects<ExitGeofenceLog>();

                List<GeofenceInfoLog> allLogs = new List<GeofenceInfoLog>();

                if (enterLogs != null && enterLogs.Count() > 0)
                    allLogs.AddRange(enterLogs);

                if (userPositionLogs != null && userPositionLogs.Count() > 0)
                    allLogs.AddRange(userPositionLogs);

                if (exitLogs != null && exitLogs.Count() > 0)
                    allLogs.AddRange(exitLogs);

                // First sort by DateTime so each coordinate group keeps chronological order. Then
                // group by type and coordinates, which can span sessions. RemoveDuplicated
                // collapses each group, the rest is regrouped by SessionKey, and both logs and
                // sessions are ordered by long.Parse of Key. For example, three UserPositionLogs
                // at the same point, one reported, leave only the reported one. A Key that does
                // not parse as a long throws and ends in the catch below.
                logs = allLogs
                    .OrderBy(x => x.DateTime)
                    .GroupBy(x => $"{x.GetType()}_{x.Lat}_{x.Lon}")
                    .SelectMany(RemoveDuplicated)
                    .GroupBy(x => x.SessionKey)
                    .Select(x => x.OrderBy(y => long.Parse(y.Key)).ToList())
                    .OrderByDescending(x => long.Parse(x?.FirstOrDefault()?.Key ?? "0"))
                    .ToList();
            }
            catch(Exception ex)
            {
                // logs is assigned only after the whole pipeline succeeds, so any failure returns
                // an empty list rather than partial data.
                ExceptionService.LogException(ex, nameof(GeofenceLogger), nameof(GetAllAsync));
            }

            return logs;
        }

        public virtual EnterGeofenceLog GetGeofenceEnter(List<GeofenceInfoLog> list) => GetGeofence<EnterGeofenceLog>(list);

        public virtual ExitGeofenceLog GetGeofenceExit(List<GeofenceInfoLog> list) => GetGeofence<ExitGeofenceLog>(list);

        protected virtual T GetGeofence<T>(List<GeofenceInfoLog> list) where T: GeofenceLog
        {
            // Returns the first log of type T in the list, or null if there is none. For lists
            // from GetAllAsync, this is the one with the smallest numeric key.
            return list.FirstOrDefault(x => x is T) as T;
        }

        //Clearing cache
        public virtual async Task ClearCacheAsync()
        {
            try
            {
                //sessions
                await Cache.InvalidateAllObjects<EnterGeofenceLog>();
                await Cache.InvalidateAllObjects<UserPositionLog>();
                await Cache.InvalidateAllObjects<ExitGeofenceLog>();
                // Session records are removed as well, so pruning starts from zero sessions
                // afterwards.
                await Cache.InvalidateAllObjects<GeofenceSessionInfoLog>();

                //active session key
                await Cache.Invalidate("ActiveSessionCacheKey");
            }
            catch(Exception ex)
            {
                ExceptionService.LogException(ex, nameof(GeofenceLogger), nameof(ClearCacheAsync));
            }
        }

        protected virtual async Task SaveInCacheAsync<T>(T obj) where T: GeofenceInfoLog
        {
            try
            {
                //add session key for object before save in cache
                obj = await UpdateCurrentSession(obj);

                //save object in cache
                await Cache.InsertObject(obj.Key, obj);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(GeofenceLogger), nameof(SaveInCacheAsync));
            }          
        }

        //and if not - create - new one
        protected virtual async Task<T> UpdateCurrentSession<T>(T obj) where T : GeofenceInfoLog
        {
            // The catch block serves as the "new session" path. It is reached deliberately for
            // enter logs, and also when reading the active key fails, for example when it is not
            // yet cached.
            string sessionKey = null;
            try
            {
                //check if we need a new session
                if (obj is EnterGeofenceLog)
                    throw new Exception();

                //get active session
                sessionKey = await Cache.GetObject<string>("ActiveSessionCacheKey");
            }
            catch (Exception)
            {
                //and if not - create - new one
                GeofenceSessionInfoLog sessionLog = new GeofenceSessionInfoLog();
                sessionLog.GenerateKey();

                // The session record's own key becomes the session key shared by every log until
                // the next new session.
                sessionKey = sessionLog.Key;
                await Cache.InsertObject(sessionKey, sessionLog);
                await Cache.InsertObject("ActiveSessionCacheKey", sessionKey);
            }

            //update object
            obj.SessionKey = sessionKey;
            // GenerateKey runs after SessionKey is assigned, so the key is built with the session
            // already set.
            obj.GenerateKey();

            return obj;
        }

        protected virtual async Task ClearOldSessionsAsync()
        {
            //get all sessions
            IEnumerable<GeofenceSessionInfoLog> sessions = await Cache.GetAllObjects<GeofenceSessionInfoLog>();

            //determine session count
            int maxSessions = Config?.LogMaxSessionCount ?? 5;
            // Worked example: a limit of 5 and 7 cached sessions. Sorted newest first by DateTime,
            // GetRange(5, 2) selects the two oldest, and their logs and records are removed.
            int sessCount = sessions.Count();

            if (sessCount > maxSessions)
            {
                //order by date desc
                sessions = sessions.OrderByDescending(x => x.DateTime);

                //get last 5 (6) and remove everything after
                int lastKeptSessionIndex = maxSessions - 1;
                int sessToRemove = sessCount - maxSessions;

                // ToDictionary throws on duplicate session keys. This method has no try/catch, so
                // such an exception leaves it.
                IDictionary<string, GeofenceSessionInfoLog> sessionsToRemove = sessions.ToList().GetRange(lastKeptSessionIndex + 1, sessToRemove).ToDictionary(x => x.Key);

                //remove all with sessionkey in previous list
                await InvalidateObjects<EnterGeofenceLog>(sessionsToRemove);
                await InvalidateObjects<UserPositionLog>(sessionsToRemove);
                await InvalidateObjects<ExitGeofenceLog>(sessionsToRemove);

                // Session records are removed after their logs, using the dictionary's keys.
                await InvalidateObjects<GeofenceSessionInfoLog>(sessionsToRemove.Select(x => x.Key));
            }            
        }

        //remove duplicated entities
        protected virtual IEnumerable<GeofenceInfoLog> RemoveDuplicated(IGrouping<string, GeofenceInfoLog> logs)
        {
            var list = logs.ToList();

            //user position
            if(list.Any(x => x is UserPositionLog) && list.Count > 1)
            {
                // The filter applies only to UserPositionLogs. Each group holds one type, so a
                // group here is all position logs.
                var reportedLogs = list.Where(x => (x as UserPositionLog)?.IsReportedToApi ?? false).ToList();

                if (reportedLogs.Count == 0)
                {
                    // No log in the group was reported, so only the first is kept. Because the
                    // input was sorted first, that is the earliest.
                    list = list.GetRange(0, 1); 
                }
                else
                {
                    list = reportedLogs;
                }
            }

            return list;
        }

        protected virtual async Task InvalidateObjects<T>(IDictionary<string, GeofenceSessionInfoLog> sessionsToRemove) where T: GeofenceInfoLog
        {
            try
            {
                // Loads every cached T and matches each on SessionKey. Any failure here is
                // silently ignored, so pruning continues with the next type.
                var allCached = await Cache.GetAllObjects<T>();

                var objToRemove = allCached.Where(x => sessionsToRemove.ContainsKey(x.SessionKey)).Select(x => x.Key);
                if (objToRemove?.Count() > 0)
                    await Cache.InvalidateObjects<T>(objToRemove);
            }
            catch { }
        }

        protected virtual async Task InvalidateObjects<T>(IEnumerable<string> keys)
        {
            try
            {
                // A null or empty key set skips the cache call. As above, errors are swallowed.
                if (keys?.Count() > 0)
                    await Cache.InvalidateObjects<T>(keys);
            }
            catch { }
        }
    }
}
