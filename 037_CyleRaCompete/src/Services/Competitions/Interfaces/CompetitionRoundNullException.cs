using System;

namespace CyleRa.Compete.Services.Competitions.Interfaces
{
    /// <summary>
    /// Thrown when there is no "round" on the competition metadata.
    /// </summary>
    public class CompetitionRoundNullException : Exception
    {
        /// <summary>
        /// Has no message; callers tell it apart by its type.
        /// </summary>
        public CompetitionRoundNullException() : base() { }
    }
}
