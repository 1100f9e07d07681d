using System;

namespace Cylera.Smart.Play.Model.Utils
{
    /// <summary>
    /// The reservation to check in could not be loaded or used.
    /// </summary>
    public class SmartPlayReservationException : Exception
    {
        public SmartPlayReservationException(string message) : base(message)
        {
        }
    }
}
