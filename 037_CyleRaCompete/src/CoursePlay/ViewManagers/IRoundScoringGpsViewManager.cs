/*
 * GPS panel callbacks, one each for GPS, altitude and score stats, weather, and weather being
 * unavailable; none of them carry data.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScoringGpsViewManager : IBaseViewManager
    {
        void OnGpsStatsUpdated();

        void OnAltitudeStatsUpdated();

        void OnScoreStatsUpdated();

        void OnGpsWeatherUpdated();

        void OnGpsWeatherUnvailable();
    }
}
