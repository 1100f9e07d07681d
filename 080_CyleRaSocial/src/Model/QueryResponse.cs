/*
 * Holds the outcome of a query as an optional exception, with Success true exactly when Error is
 * null; the generic subclass adds a result.
 */
using System;

namespace Cylera.Mobile.Services.Common.Models
{
    public class QueryResponse<T> : QueryResponse
    {
        public T Result { get; private set; }

        /// <summary>
        /// This constructor leaves Error null, so Success is true even when result is null.
        /// </summary>
        public QueryResponse(T result)
        {
            this.Result = result;
        }

        public QueryResponse(Exception error) : base(error)
        {
        }
    }

    public class QueryResponse
    {
        public virtual Exception Error { get; private set; }

        public bool Success { get => (this.Error == null); }

        public QueryResponse()
        {
        }

        public QueryResponse(Exception error)
        {
            this.Error = error;
        }

        /// <summary>
        /// Returns the same instance typed as the non-generic QueryResponse, so a caller holding
        /// the generic class must cast back to read Result.
        /// </summary>
        public QueryResponse ThrowException()
        {
            if (this.Error != null)
            {
                throw this.Error;
            }

            return this;
        }
    }
}
