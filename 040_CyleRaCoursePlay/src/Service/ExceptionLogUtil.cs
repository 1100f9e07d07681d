using System;
using System.Diagnostics;

namespace CyleRa.CoursePlay.Service
{
    public static class ExceptionLogUtil
    {
        /// <summary>
        /// Replaceable hook for the course-play exceptions; by default it only writes to the debug
        /// output.
        /// </summary>
        public static Action<Exception> LogExceptionAction = new Action<Exception>(e => Debug.WriteLine(e));
    }
}
