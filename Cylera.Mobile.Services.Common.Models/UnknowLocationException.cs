using System;

namespace Cylera.Mobile.Services.Common.Models
{
    /// <summary>
    /// The device's location could not be found.
    /// </summary>
    public class UnknowLocationException : Exception
    {
        public UnknowLocationException() : base("Unknown location")
        {
        }

        public UnknowLocationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
