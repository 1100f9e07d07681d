using System;

namespace CyleRa.Compete.Services.Competitions.Interfaces
{
    /// <summary>
    /// Thrown when there is no "division" on the round metadata.
    /// </summary>
    public class CompetitionDivisionNullException : Exception
    {
        /// <summary>
        /// Has no message; callers tell it apart by its type.
        /// </summary>
        public CompetitionDivisionNullException() : base() { }
    }
}
