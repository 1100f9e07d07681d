using System;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Represents errors that occur during the utilized competition services.
    /// </summary>
    public class CompetitionException : Exception
    {
        /// <summary>
        /// Gets the error associated with this exception.
        /// </summary>
        public CompetitionError Error { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompetitionException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        public CompetitionException(CompetitionError error)
        {
            // No message is passed, so Message falls back to the base default text. Callers read
            // the Error value to tell failures apart.
            Error = error;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CompetitionException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        /// <param name="innerException">An exception representing the error which caused the current exception.</param>
        public CompetitionException(CompetitionError error, Exception innerException)
            : base(null, innerException)
        {
            // The base receives a null message, so only the inner exception is forwarded.
            Error = error;
        }
    }
}
