/*
 * Exposes a player's id, handicap, name, scoring gender, email and photo URL, all read-only.
 */
namespace CyleRa.CoursePlay.Scoring.Score
{
    public interface IPlayer
    {
        int Id { get; }

        double Handicap { get; }

        string Name { get; }

        ScoringGender Gender { get; }

        string Email { get; }

        string PhotoUrl { get; }
    }
}
