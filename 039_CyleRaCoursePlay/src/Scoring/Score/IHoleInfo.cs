/*
 * Exposes a hole's number, par and handicap as read-only values.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
    public interface IHoleInfo
    {
        int HoleNumber { get; }

        int HolePar { get; }

        int HoleHandicap { get; }
    }
}
