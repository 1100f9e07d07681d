/*
 * Declares an exception type that adds nothing to Exception beyond its three usual constructors,
 * each passing straight to the base.
 */
using System;

using Refit;

namespace CyleRa.Checkout.VIP
{
    // Api
    public class MembershipApiException : Exception
    {
        public MembershipApiException() : base() { }
        public MembershipApiException(string message) : base(message) { }
        public MembershipApiException(string message, Exception innerException) : base(message, innerException) { }
    }
}
