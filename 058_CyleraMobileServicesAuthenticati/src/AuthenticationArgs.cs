using System;
using Cylera.Mobile.Services.Authentication.Models;

namespace Cylera.Mobile.Services.AuthenticationService
{
    /// <summary>
    /// Event args for user creation error
    /// </summary>
    public class CreateUserErrorEventArgs : EventArgs
    {
        public CreateUserErrorEventArgs(Exception exception)
        {
            // The null-conditional lets a null exception through without throwing; ErrorMessage is
            // then null as well.
            ErrorMessage = exception?.Message;
            Exception = exception;
        }

        /// <summary>
        /// Mirrors Exception.Message as it was at construction, so it is null whenever Exception is
        /// null.
        /// </summary>
        public string ErrorMessage { get; private set; }
        public Exception Exception { get; private set; }
    }

    /// <summary>
    /// Event args for user creation success.
    /// </summary>
    public class CreateUserSuccessEventArgs : EventArgs
    {
        public UserProfile UserProfile { get; private set; }

        public CreateUserSuccessEventArgs(UserProfile userProfile)
        {
            UserProfile = userProfile;
        }
    }

    /// <summary>
    /// Event args for the AuthenticationSuccess event
    /// </summary>
    public class AuthenticationSuccessEventArgs : EventArgs
    {
        public UserProfile UserProfile { get; private set; }

        public AuthenticationSuccessEventArgs(UserProfile userProfile)
        {
            UserProfile = userProfile;
        }
    }

    /// <summary>
    /// Event args for the AuthenticationError event
    /// </summary>
    public class AuthenticationErrorEventArgs : EventArgs
    {
        public string ErrorMessage { get; private set; }
        public Exception Exception { get; private set; }

        public AuthenticationErrorEventArgs(Exception exception)
        {
            // A null exception gives a null ErrorMessage instead of throwing.
            ErrorMessage = exception?.Message;
            Exception = exception;
        }
    }

    /// <summary>
    /// Event args for when a user has been logged out
    /// </summary>
    public class LogOutSuccessEventArgs : EventArgs
    {
        public string Message { get; private set; }

        /// <summary>
        /// The service always passes a fixed farewell text, on every invalidation, including after
        /// a failed login.
        /// </summary>
        public LogOutSuccessEventArgs(string message)
        {
            Message = message;
        }
    }
}
