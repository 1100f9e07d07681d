/*
 * Status, scoring-format and score-marker enums with explicit values. ScoringFormat starts at 1,
 * so a default-valued ScoringFormat (0) matches no member.
 */
namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public enum GameStatus
    {
        Unknown = 0,

        InProgress = 1,

        Completed = 2
    }

    public enum ScoringFormat
    {
        Stroke = 1,

        Stableford = 2,
    }

    public enum ScoreImage
    {
        None = 0,
        Square = 1,
        DoubleSquare = 2,
        Circle = 3,
        DoubleCircle = 4
    }
}
