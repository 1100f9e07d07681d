/*
 * Exception that carries an XPCSessionError value together with an optional message or inner
 * exception. Every constructor records the error value, and the inner-exception form passes a null
 * message.
 */
using System;
namespace CyleRa.Compete.Services.Wearables.Models
{
    public class XPCSessionException : Exception
    {
        public XPCSessionError Error { get; }
        public XPCSessionException(XPCSessionError error) : base()
        {
            Error = error;
        }
        public XPCSessionException(XPCSessionError error, string message) : base(message)
        {
            Error = error;
        }
        public XPCSessionException(XPCSessionError error, Exception innerException) : base(null, innerException)
        {
            Error = error;
        }
    }
}
