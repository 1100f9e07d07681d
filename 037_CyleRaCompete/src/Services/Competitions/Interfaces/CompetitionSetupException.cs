/*
 * Exception that carries a CompetitionSetupError; passing a null message to the base keeps
 * Exception's default message while still attaching the inner exception.
 */
using System;

namespace CyleRa.Compete.Services.Competitions.Interfaces
{
    public class CompetitionSetupException : Exception
    {
        public CompetitionSetupError Error { get;  }
        public CompetitionSetupException( CompetitionSetupError error) 
        {
            Error = error;
        }
        public CompetitionSetupException( CompetitionSetupError error, Exception innerException) : base(null, innerException)
        {
            Error = error;
        }
    }
}
