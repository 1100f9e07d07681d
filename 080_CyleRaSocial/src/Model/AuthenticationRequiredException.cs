/*
 * Signals that an operation needs authentication, carrying a message and optionally the exception
 * that caused it.
 */
using System;

namespace Cylera.Social.Model{
    
    public class AuthenticationRequiredException : Exception {
        public AuthenticationRequiredException(string message) : base(message){}
        public AuthenticationRequiredException(string message, Exception innerException) : base(message, innerException){}
    }
}
