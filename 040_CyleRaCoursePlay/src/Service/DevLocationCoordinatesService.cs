using CyleRa.CoursePlay.Service.RoundScoring;

namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// Developer aid, off unless turned on: it keeps the tee of the hole the round shows as the
    /// position to try the hole map and distances with away from the course.
    /// </summary>
    public static class DevLocationCoordinatesService
    {
        public static bool IsEnabled { get; set; }

        public static GeoCoordinate TeeCoordinate { get; private set; }

        public static void SetTeeCoordinate(IGpsRound round)
        {
            if (!IsEnabled)
            {
                return;
            }
            var tee = round?.HoleFeatureCoordinates?.TeeDefault;
            if (tee != null)
            {
                TeeCoordinate = tee.GeoCoordinate;
            }
        }
    }
}
