/*
 * Wraps QueryResponse outcomes with an HTTP status code. The generic form serves calls that return
 * a value, and the non-generic form serves calls that only succeed or fail. Only the constructors
 * set StatusCode, and it stays read-only afterwards.
 */
using System;
using System.Net;

namespace Cylera.Mobile.Services.Common.Models
{
    public class HttpQueryResponse<T> : QueryResponse<T>
    {
        public HttpStatusCode StatusCode { get; private set; }

        public HttpQueryResponse(T result) : base(result)
        {
            this.StatusCode = HttpStatusCode.OK;
        }

        /// <summary>
        /// An error built without a code gets HttpStatusCode.Continue (100), which is not an error
        /// status; the non-generic form below does the same. Read Success, which depends only on
        /// the exception, to detect failure.
        /// </summary>
        public HttpQueryResponse(Exception error) : base(error)
        {
            this.StatusCode = HttpStatusCode.Continue;
        }

        /// <summary>
        /// Passing a null exception here gives Success true, whatever statusCode holds.
        /// </summary>
        public HttpQueryResponse(Exception exception, HttpStatusCode statusCode) : base(exception)
        {
            this.StatusCode = statusCode;
        }
    }

    public class HttpQueryResponse : QueryResponse
    {
        public HttpStatusCode StatusCode { get; private set; }

        public HttpQueryResponse() : base()
        {
            this.StatusCode = HttpStatusCode.OK;
        }

        public HttpQueryResponse(Exception error) : base(error)
        {
            this.StatusCode = HttpStatusCode.Continue;
        }

        public HttpQueryResponse(Exception exception, HttpStatusCode statusCode) : base(exception)
        {
            this.StatusCode = statusCode;
        }
    }
}
