/*
 * Receives a chosen handicap, which may be null, and exposes current handicap properties.
 */
namespace CyleRa.CoursePlay.Droid {
    public interface ISetHandicapListener
    {
        void OnSetHandicap(double? handicap);
        HandicapProperties HandicapValues { get; }
    }
}
