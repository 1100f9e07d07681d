/*
 * Gets and sets the integer value for a given slider fragment.
 */
namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public interface IIntegerSliderListener
    {
        void OnSetValue(IntegerSliderFragment fragment, int i);

        int GetCurrentSliderValue(IntegerSliderFragment fragment);
    }
}
