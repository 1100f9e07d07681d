/*
 * Event data for a failed response, holding the exception and an optional HTTP status code.
 */
using System;
using System.Net;
namespace Cylera.Social.Services
{
    public class ResponseErrorEventArgs : EventArgs
    {        
        #region auto-generated properties and fields
        public Exception Error { get; protected set; }
        public HttpStatusCode? StatusCode { get; protected set; }
        #endregion
        #region constructor
        public ResponseErrorEventArgs(Exception error, HttpStatusCode? statusCode = null) {
            Error = error;
            StatusCode = statusCode;
        }
        #endregion
        #region utility
        /// <summary>
        /// True whenever a status code was given, and false for errors raised without one.
        /// </summary>
        public bool IsApiError { get { return StatusCode != null; } }
        #endregion
    }
}
