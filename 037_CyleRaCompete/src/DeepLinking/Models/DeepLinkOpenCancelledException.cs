using System;

namespace CyleRa.Compete.DeepLinking.Models
{
    /// <summary>
    /// <see cref="Exception"/> thrown when the open deep link event is cancelled by a subscriber
    /// </summary>
    public class DeepLinkOpenCancelledException : Exception
    {
        public DeepLink CancelledDeepLink { get; protected set; }

        /// <summary>
        /// Carries the refused link so DeepLinkError subscribers can tell a veto apart from a parse
        /// failure.
        /// </summary>
        public DeepLinkOpenCancelledException(DeepLink deepLink) : base()
        {
            this.CancelledDeepLink = deepLink;
        }
    }
}
