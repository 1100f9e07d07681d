/*
 * Provides a generic error message for users.
 */
using System;

namespace CyleRa.Business.Util
{
    public static class ErrorUtil
    {
        public const string UnknownErrorText = "An unknown error occurred, please try again later.";

        /// <summary>
        /// The exception itself is not read; the result is the given default, or UnknownErrorText
        /// when the default is null.
        /// </summary>
        public static string GetMessage(this Exception ex, string defaultMessage = null)
        {
            string message = defaultMessage ?? UnknownErrorText;
            return message;
        }
    }
}
