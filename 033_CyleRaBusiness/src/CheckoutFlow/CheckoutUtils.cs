/*
 * Supplies a checkout error title and an extension that returns a MembershipApiException's
 * message, or generic retry text for any other exception.
 */
using CyleRa.Checkout.VIP;
using System;

namespace CyleRa.Business.CheckoutFlow
{
    public static class CheckoutUtils
    {
        public const string ErrorTitle = "Unable to complete purchase";

        public static string GetMembershipExceptionMessage(this Exception ex)
        {
            var defaultError = "Please try again later.";
            var membershipError = ex as MembershipApiException;

            if (membershipError is not null)
            {
                // A null Message keeps the retry text.
                defaultError = membershipError.Message ?? defaultError;
            }

            return defaultError;
        }
    }
}
