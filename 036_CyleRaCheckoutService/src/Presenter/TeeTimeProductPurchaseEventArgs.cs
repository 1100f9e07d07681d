/*
 * Immutable event payload for a tee-time purchase, carrying the VIP and extra-item choices,
 * optional rounds to hold, the card security code, terms agreement and a stage id.
 */
using System;

namespace CyleRa.Checkout.Service.Presenter
{
    public class TeeTimeProductPurchaseEventArgs : EventArgs
    {
        public readonly bool IsPurchasingVip;
        public readonly bool IsExtraItemElected;
        /// <summary>
        /// The constructor always overwrites this initializer, and its argument also defaults to
        /// true.
        /// </summary>
        public readonly bool IsAgreeToTerms = true;
        public readonly int? RoundsToHold;
        public readonly string Cvv;
        public readonly string StageId;


        /// <summary>
        /// When stageId is not passed it defaults to an empty string, not null.
        /// </summary>
        public TeeTimeProductPurchaseEventArgs(bool isPurchasingVip, bool isExtraItemElected, int? roundsToHold, string cvv, bool isAgreeToTerms = true, string stageId = "")
        {
            this.IsPurchasingVip = isPurchasingVip;
            this.IsExtraItemElected = isExtraItemElected;
            this.RoundsToHold = roundsToHold;
            this.IsAgreeToTerms = isAgreeToTerms;
            this.Cvv = cvv;
            this.StageId = stageId;

        }
    }
}
