/*
 * Exception that carries an optional Title alongside its message; the constructors that take no
 * title leave it null.
 */
using System;

namespace CyleRa.Compete.Errors
{
    public class GeneralException : Exception
    {
        public string Title { get; }

        public GeneralException(string message) : this(null, message, null)
        {
        }

        public GeneralException(string title, string message) : this(title, message, null)
        {

        }

        public GeneralException(string title, string message, Exception innerException) : base(message, innerException)
        {
            this.Title = title;
        }

        /// <summary>
        /// Reuses the inner exception's message, so a null innerException makes this constructor
        /// throw NullReferenceException.
        /// </summary>
        public GeneralException(string title, Exception innerException) : base(innerException.Message, innerException)
        {
            this.Title = title;
        }
    }
}
