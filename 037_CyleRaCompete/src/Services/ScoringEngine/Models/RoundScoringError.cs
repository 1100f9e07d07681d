/*
 * Byte-backed error codes for round scoring, numbered 1 to 7 so that 0 matches no member; several
 * alias names share each value.
 */
namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    public enum RoundScoringError : byte
    {
        NoPlayerRound = 1,
        ExistingPlayerRound = 2,
        StartPlayerRound = 3,
        EndPlayerRound = 4,
        UpdatePlayerRound = 5,
        ScoreNotFound = 6,
        StartFlowOutOfOrder = 7,
        // Names the callers use for the members above.
        NoRoundToUpdate = NoPlayerRound,
        /// <summary>
        /// RoundGameDoesNotExist and NoRoundToUpdate both equal 1, so one switch cannot hold case
        /// labels for both.
        /// </summary>
        RoundGameDoesNotExist = NoPlayerRound,
        RoundAlreadyStarted = ExistingPlayerRound,
        StartPlayerRoundFailed = StartPlayerRound,
        StartRoundFailed = StartPlayerRound,
        EndPlayerRoundFailed = EndPlayerRound,
        EndRoundFailed = EndPlayerRound,
        UpdateRoundFailed = UpdatePlayerRound
    }
}
