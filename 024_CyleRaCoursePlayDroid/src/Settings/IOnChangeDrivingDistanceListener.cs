/*
 * Receives a new driving distance given as an integer.
 */
namespace CyleRa.CoursePlay.Droid.Settings {
    public interface IOnChangeDrivingDistanceListener
    {
        void OnChangeDrivingDistance(int distance);
    }
}
