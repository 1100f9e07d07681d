using System;

namespace Cylera.Smart.Play.Model.Utils
{
    /// <summary>
    /// The course's SmartPlay settings could not be loaded.
    /// </summary>
    public class SmartPlayCourseSettingsException : Exception
    {
        public SmartPlayCourseSettingsException(string message) : base(message)
        {
        }
    }
}
