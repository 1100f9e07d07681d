using System;

namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// Event agrs for changing the promocode list on the checkout page.
    /// </summary>
    public class OnPromoCodesChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The new promocodes
        /// </summary>
        public readonly string PromoCodes;

        /// <summary>
        /// The most recent promocode
        /// </summary>
        public readonly string NewPromoCode;

        /// <summary>
        /// Constructor takes in the new promocodes and new code entry.
        /// </summary>
        /// <param name="promoCodes">The new promocodes</param>
        /// <param name="newPromoCode">The most recent promocode</param>
        public OnPromoCodesChangeEventArgs(
            string promoCodes,
            string newPromoCode = ""
        )
        {
            // Both values are stored without checks, so PromoCodes may be null or empty and
            // handlers must allow for that.
            PromoCodes = promoCodes;
            // When no new code is passed, this holds an empty string rather than null.
            NewPromoCode = newPromoCode;
        }
    }
}
