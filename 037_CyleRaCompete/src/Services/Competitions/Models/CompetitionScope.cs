/*
 * Byte-sized scope splitting competitions into past or completed (1) and current or future (2).
 */
namespace CyleRa.Compete.Services.Competitions.Models
{
    public enum CompetitionScope : byte
    {
        PastOrCompleted = 0x1,
        CurrentOrFuture = 0x2
    }
}
