/*
 * Exception type for web view errors, with the three usual constructors that pass message and
 * inner exception on to Exception.
 */
using System;

namespace CyleRa.Business.Common.WebView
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
