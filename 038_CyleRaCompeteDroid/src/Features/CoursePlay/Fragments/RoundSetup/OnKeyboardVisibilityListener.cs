/*
 * Callback taking one flag, true when the tracked view became visible.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public interface OnKeyboardVisibilityListener
    {

        void OnVisibilityChanged(bool visible);
    }
}
