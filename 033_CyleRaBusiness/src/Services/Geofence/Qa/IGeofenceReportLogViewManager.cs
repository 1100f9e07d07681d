/*
 * Declares the view for a geofence report. It receives sessions, draws or clears geofence circles
 * and the map, sets the title and busy state, shows errors and runs actions on the main thread.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.Business.Services.Geofence.Qa
{
    public interface IGeofenceReportLogViewManager
    {
        void GeofenceLogResponse(IList<GofenceSessionItem> sessionList);

        void InvokeOnMainTread(Action action);

        void OnSelectSession(GofenceSessionItem session);

        void ClearCircle();
        void DrawGeofenceCircle(GeofenceLog geofence, double protectionDistanceRadius);
        void UpdateTitle(string title);
        void ClearMap();
        void IsBusy(bool isBusy);
        void ShowError(Exception ex);
    }
}
