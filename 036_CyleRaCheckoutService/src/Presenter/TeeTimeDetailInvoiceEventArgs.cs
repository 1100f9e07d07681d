/*
 * Immutable event payload asking for tee-time invoice detail at a player count, with split payment
 * off unless it is passed as true.
 */
using System;

namespace CyleRa.Checkout.Service.Presenter
{
    public class TeeTimeDetailInvoiceEventArgs : EventArgs
    {
        public readonly int PlayerCount;
        public readonly bool IsSplitPaymentOn;

        public TeeTimeDetailInvoiceEventArgs(int playerCount, bool isSplitPaymentOn = false)
        {
            this.PlayerCount = playerCount;
            this.IsSplitPaymentOn = isSplitPaymentOn;
        }
    }
}
