/*
 * An exception for a failed location check that can wrap the error that caused it.
 */
using System;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public class LocationVerifyException : Exception
    {
        public LocationVerifyException()
            : base()
        {
        }

        /// <summary>
        /// Passes a null message, so the base exception reports its default message text.
        /// </summary>
        public LocationVerifyException(Exception innerException)
            : base(null, innerException)
        {
        }
    }
}
