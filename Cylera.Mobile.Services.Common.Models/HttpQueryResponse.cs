using System;
using System.Net;

namespace Cylera.Mobile.Services.Common.Models
{
    /// <summary>
    /// Adds an HTTP status to the query result; a successful result is tagged OK.
    /// </summary>
    public class HttpQueryResponse<T> : QueryResponse<T>
    {
        public HttpStatusCode StatusCode { get; private set; }

        public HttpQueryResponse(T result) : base(result)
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

    /// <summary>
    /// Counterpart for calls that return no payload.
    /// </summary>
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
