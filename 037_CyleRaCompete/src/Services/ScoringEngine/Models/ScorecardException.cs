using System;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Represents errors that occur while handling a scorecard.
    /// </summary>
    public class ScorecardException : Exception
    {
        /// <summary>
        /// Gets the error associated with this exception.
        /// </summary>
        public ScorecardError Error { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScorecardException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        public ScorecardException(ScorecardError error)
        {
            // No message is given, so Message is the base default text and callers rely on the
            // ScorecardError value instead.
            Error = error;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ScorecardException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        /// <param name="innerException">An exception representing the error which caused the current exception.</param>
        public ScorecardException(ScorecardError error, Exception innerException)
            : base(null, innerException)
        {
            // A null message is forwarded, so Message stays the default text while InnerException
            // carries the original failure.
            Error = error;
        }
    }
}
