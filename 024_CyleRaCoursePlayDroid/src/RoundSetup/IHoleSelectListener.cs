/*
 * Supplies the hole range, the current selection and the grid column count for a hole picker, and
 * receives the chosen hole number.
 */
namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public interface IHoleSelectListener
    {
        void OnHoleSelect(int holeNumber);

        int FirstHoleNumber { get; }

        int HoleCount { get; }

        int SelectedHoleNumber { get; }

        int HoleSelectColumnCount { get; }
    }
}
