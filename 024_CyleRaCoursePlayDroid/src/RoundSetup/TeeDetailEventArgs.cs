using System;
using CyleRa.CoursePlay.CourseSearch.Model;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    /// <summary>
    /// Carries the tee box a selection event is about.
    /// </summary>
    public class TeeDetailEventArgs : EventArgs
    {
        public readonly TeeDetail TeeDetail;

        public TeeDetailEventArgs(TeeDetail teeDetail)
        {
            TeeDetail = teeDetail;
        }
    }
}
