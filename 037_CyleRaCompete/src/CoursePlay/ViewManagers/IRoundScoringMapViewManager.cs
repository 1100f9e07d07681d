/*
 * Map panel callbacks for viewport and map item changes, plus a request to emit haptic feedback.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScoringMapViewManager : IBaseViewManager
    {
        void OnMapViewPortUpdated();

        void OnMapItemsUpdated();

        void EmitHapticFeedback();
    }
}
