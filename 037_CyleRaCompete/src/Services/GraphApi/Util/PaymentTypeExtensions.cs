/*
 * Turns a competition PaymentType into a display name.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.GraphApi.Util
{
    public static class PaymentTypeExtensions
    {
        /// <summary>
        /// Only None and Cash have names; any other value returns null rather than an empty string.
        /// </summary>
        public static string GetName(this PaymentType paymentType)
        {
            switch (paymentType)
            {
                case PaymentType.None:
                    return "None";

                case PaymentType.Cash:
                    return "Cash";

                default:
                    return null;
            }
        }
    }
}
