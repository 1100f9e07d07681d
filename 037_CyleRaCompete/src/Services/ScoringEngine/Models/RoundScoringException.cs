using System;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Represents errors that occur while scoring a round.
    /// </summary>
    public class RoundScoringException : Exception
    {
        /// <summary>
        /// Gets the error associated with this exception.
        /// </summary>
        public RoundScoringError Error { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoundScoringException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        public RoundScoringException(RoundScoringError error)
        {
            // Message stays the base default text, so the RoundScoringError value is what
            // identifies the failure.
            Error = error;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RoundScoringException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        /// <param name="innerException">An exception representing the error which caused the current exception.</param>
        public RoundScoringException(RoundScoringError error, Exception innerException)
            : base(null, innerException)
        {
            // A null message goes to the base, so Message is the default text while InnerException
            // keeps the underlying cause.
            Error = error;
        }
    }
}
