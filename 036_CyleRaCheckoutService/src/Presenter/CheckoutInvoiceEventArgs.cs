/*
 * Immutable event payload asking for a checkout invoice at a given player count, with optional
 * promo codes and VIP purchase and split-payment flags.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.Checkout.Service.Presenter
{
    public class CheckoutInvoiceEventArgs : EventArgs
    {
        public readonly int PlayerCount;
        public readonly List<string> PromoCodes;
        public readonly bool IsPurchaseVip;
        public readonly bool IsSplitPaymentOn;

        /// <summary>
        /// Unlike CheckoutInvoiceState, a null promo list stays null here, so readers must check
        /// for it.
        /// </summary>
        public CheckoutInvoiceEventArgs(int playerCount, List<string> promoCodes = null, bool isPurchaseVip = false, bool isSplitPaymentOn = false)
        {
            this.PlayerCount = playerCount;
            this.PromoCodes = promoCodes;
            this.IsPurchaseVip = isPurchaseVip;
            this.IsSplitPaymentOn = isSplitPaymentOn;
        }
    }
}
