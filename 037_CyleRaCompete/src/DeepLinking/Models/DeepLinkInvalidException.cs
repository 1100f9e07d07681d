using System;

namespace CyleRa.Compete.DeepLinking.Models
{
    /// <summary>
    /// <see cref="Exception"/> thrown when the original uri string is invalid
    /// </summary>
    public class DeepLinkInvalidException : Exception
    {
        /// <summary>
        /// Thrown by DeepLinkService for blank strings or URIs without a scheme or authority.
        /// </summary>
        public DeepLinkInvalidException() : base()
        {
        }

        public DeepLinkInvalidException(string message) : base(message)
        {
        }
    }
}
