/*
 * Byte-backed error codes for competition failures, numbered from 1 so that the default value 0
 * matches no member.
 */
namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    public enum CompetitionError : byte
    {
        NotYetStarted = 1,
        AlreadyEnded = 2,
        ScoringNotPermitted = 3,
        WithdrawFailed = 4,
        InvalidDivision = 5,
        InvalidEntry = 6,
        // Names the callers use for the members above.
        CompetitionNotStarted = NotYetStarted,
        CompetitionHasEnded = AlreadyEnded,
        NotAcceptingScoreSubmissions = ScoringNotPermitted,
        NoDefaultDivision = InvalidDivision,
        NotCompetingInCompetition = InvalidEntry
    }
}
