/*
 * Exception for store API failures. The services shown use the code-and-message constructor,
 * filling it from the server's error body; with the other constructors, ErrorCode stays 0.
 */
using System;

namespace CyleRa.Business.Store
{
    public class OnlineStoreApiException : Exception
    {
        public int ErrorCode { get; set; }

        public OnlineStoreApiException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public OnlineStoreApiException(string message) : base(message)
        {
        }

        public OnlineStoreApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }
}
