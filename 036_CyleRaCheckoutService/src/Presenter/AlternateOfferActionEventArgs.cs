/*
 * Immutable event payload recording whether an alternate offer was accepted, and the player count
 * it applies to.
 */
using System;

namespace CyleRa.Checkout.Service.Presenter
{
    public class AlternateOfferActionEventArgs : EventArgs
    {
        public readonly bool IsAccept;
        public readonly int PlayerCount;

        public AlternateOfferActionEventArgs(bool isAccept, int playerCount)
        {
            this.IsAccept = isAccept;
            this.PlayerCount = playerCount;
        }
    }
}
