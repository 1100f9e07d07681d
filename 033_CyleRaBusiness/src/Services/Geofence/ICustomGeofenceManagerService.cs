namespace CyleRa.Business.Services.Geofence
{
    /// <summary>
    /// The platform's geofence manager as the app drives it: the fences around a facility, the
    /// tracked position, and the transitions the platform reports.
    /// </summary>
    public interface ICustomGeofenceManagerService
    {
        void RefreshGeofencesCourseApps(long facilityId);

        void ForceRefreshGeofencesPosition();

        void OnEnterGeofence(string geofenceId);

        void OnExitGeofence(string geofenceId);
    }
}
