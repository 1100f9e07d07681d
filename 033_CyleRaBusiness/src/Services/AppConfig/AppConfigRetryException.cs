/*
 * Wraps a configuration load failure, putting the attempt number in the message and keeping the
 * cause as the inner exception.
 */
using System;

namespace CyleRa.Business.Services.AppConfig
{
    public class AppConfigRetryException : Exception
    {
        public AppConfigRetryException(Exception exception, int attempt) : base($"Error occurred while loading app configurations on attempt: {attempt}", exception)
        {
        }
    }
}
