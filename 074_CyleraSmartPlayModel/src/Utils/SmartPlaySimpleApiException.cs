using System;
using System.Net;

namespace Cylera.Smart.Play.Model.Utils
{
    /// <summary>
    /// A failed SmartPlay API call. The message is the body the server answered with, so a JSON
    /// fault can be read back from it.
    /// </summary>
    public class SmartPlaySimpleApiException : Exception
    {
        public HttpStatusCode StatusCode { get; }

        public SmartPlaySimpleApiException(string content, Exception innerException, HttpStatusCode statusCode)
            : base(content, innerException)
        {
            StatusCode = statusCode;
        }
    }
}
