/*
 * One geofence session for the QA view, built from a group of logs. Initialize moves the first
 * enter log and the first exit log out of Logs into their own properties, leaving only position
 * entries. The text properties then format the title, dates and count for display.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Business.Services.Geofence.Qa
{
    public class GofenceSessionItem
    {
        public List<GeofenceInfoLog> Logs { get; protected set; }
        public EnterGeofenceLog EnterGeofence { get; protected set; }
        public ExitGeofenceLog ExitGeofence { get; protected set; }
        public System.Action<GofenceSessionItem> SelectedAction { get; protected set; }

        /// <summary>
        /// Shows "&lt;Empty&gt;" when the group had no enter log.
        /// </summary>
        public string Title => $"{EnterGeofence?.GeofenceId ?? "<Empty>"}";
        public string EnterDateText => EnterGeofence?.DateTime == null ? "Enter: -" : $"Enter:\n   {EnterGeofence.DateTime:MMMM dd, h:mm:ss tt}";
        public string ExitDateText => ExitGeofence?.DateTime == null ? "Exit: -" :  $"Exit:\n   {ExitGeofence.DateTime:MMMM dd, h:mm:ss tt}";
        /// <summary>
        /// Counts only the logs left after Initialize removed the enter and exit entries.
        /// </summary>
        public string PositionsText => $"Positions: {Logs.Count}";

        public GofenceSessionItem(List<GeofenceInfoLog> logs, System.Action<GofenceSessionItem> selectedAction)
        {
            this.Logs = logs;
            this.SelectedAction = selectedAction;
        }

        public virtual void Initialize()
        {
            this.EnterGeofence = this.GetGeofence<EnterGeofenceLog>();
            this.ExitGeofence = this.GetGeofence<ExitGeofenceLog>();
        }

        protected virtual T GetGeofence<T>() where T : GeofenceLog
        {
            // The first log of type T, or null. Removing null changes nothing. Logs is the list
            // passed to the constructor, so the caller's list is changed too.
            var response = this.Logs.FirstOrDefault(x => x is T) as T;
            this.Logs.Remove(response);
            return response;
        }

        public virtual void OnClick()
        {
            // Calls the selection callback given at construction, if there is one.
            this.SelectedAction?.Invoke(this);
        }
    }
}
