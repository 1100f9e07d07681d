/*
 * Exception type for web view failures, with empty, message and message-plus-inner constructors.
 */
using System;

namespace CyleRa.Compete.WebView.Interfaces
{
    public class WebViewException : Exception
    {
        public WebViewException()
        {
        }

        public WebViewException(string message) : base(message)
        {
        }

        public WebViewException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
