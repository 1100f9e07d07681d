using System;

namespace Cylera.Mobile.Services.Common.MessageHandler
{
    /// <summary>
    /// A request was not sent because the device has no internet connection.
    /// </summary>
    public class NoInternetException : Exception
    {
        public NoInternetException() : base("Internet is not available.")
        {
        }
    }
}
