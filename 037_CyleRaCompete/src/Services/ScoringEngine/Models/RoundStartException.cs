using System;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Represents errors that occur while starting a round.
    /// </summary>
    public class RoundStartException : Exception
    {
        /// <summary>
        /// Gets the error associated with this exception.
        /// </summary>
        public RoundStartError Error { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoundStartException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        public RoundStartException(RoundStartError error)
        {
            // Message is the base default text, so the RoundStartError value is the only thing
            // that tells start failures apart.
            Error = error;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RoundStartException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        /// <param name="innerException">An exception representing the error which caused the current exception.</param>
        public RoundStartException(RoundStartError error, Exception innerException)
            : base(null, innerException)
        {
            // The base gets a null message, so the default text is used and the cause is reachable
            // through InnerException.
            Error = error;
        }
    }
}
