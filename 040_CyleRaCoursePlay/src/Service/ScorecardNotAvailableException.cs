using System;

namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// The course has no scorecard (pars and handicaps), so no round can be played on it; the
    /// message is the one the screens show.
    /// </summary>
    public class ScorecardNotAvailableException : Exception
    {
        public ScorecardNotAvailableException() : base(RoundSetupResource.ErrorScorecardsNotAvailable)
        {
        }
    }
}
