namespace CyleRa.Business.Geofence
{
    /// <summary>
    /// Whether the device is inside a course's geofence, as the geofence manager last set it.
    /// </summary>
    public interface IOnPropertyLocationChecker
    {
        bool IsOnCourse { get; }
        void SetIsOnCourse(bool isOnCourse);
    }
}
