/*
 * Base result type in which Success means Error is null. ThrowException throws the stored
 * exception only when Success is false and otherwise returns.
 */
using System;
using System.Net;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details
{
    public class ResultWrapper
    {
        public Exception Error { get; set; }
        public bool Success => Error == null;
        public HttpStatusCode StatusCode { get; set; }
        public virtual bool IsEmpty { get; set; }

        public void ThrowException()
        {
            if(!Success)
            { 
                throw Error;
            }
        }
    }
}
