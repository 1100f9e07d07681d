namespace CyleRa.Business.Geofence
{
    public class OnPropertyLocationChecker : IOnPropertyLocationChecker
    {
        public bool IsOnCourse { get; private set; }

        public void SetIsOnCourse(bool isOnCourse)
        {
            IsOnCourse = isOnCourse;
        }
    }
}
