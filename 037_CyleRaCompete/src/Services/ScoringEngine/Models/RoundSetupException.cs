using System;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Represents errors that occur while setting up a round.
    /// </summary>
    public class RoundSetupException : Exception
    {
        /// <summary>
        /// Gets the error associated with this exception.
        /// </summary>
        public RoundSetupError Error { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoundSetupException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        public RoundSetupException(RoundSetupError error)
        {
            // Only Error distinguishes one setup failure from another, because Message is the base
            // default text.
            Error = error;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RoundSetupException" /> class.
        /// </summary>
        /// <param name="error">The error that occurred.</param>
        /// <param name="innerException">An exception representing the error which caused the current exception.</param>
        public RoundSetupException(RoundSetupError error, Exception innerException)
            : base(null, innerException)
        {
            // Passing a null message keeps the default text while chaining the underlying cause
            // through InnerException.
            Error = error;
        }
    }
}
