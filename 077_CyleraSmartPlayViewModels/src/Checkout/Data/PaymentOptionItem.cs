/*
 * Describes one selectable payment option and runs the action supplied for it when it is touched.
 */
using System;

namespace Cylera.Smart.Play.ViewModels.Checkout.Data
{
    public class PaymentOptionItem
    {
        public string LastFour { get; set; }

        public string Type { get; set; }

        public string CType { get; set; }

        public int WalletOptionId { get; set; }

        /// <summary>
        /// Get-only, so it is fixed once at construction.
        /// </summary>
        protected Action PaymentOptionAction { get; }

        public PaymentOptionItem(string lastFour, string type, int walletOptionId, Action paymentOptionAction, string cType)
        {
            LastFour = lastFour;
            Type = type;
            WalletOptionId = walletOptionId;
            PaymentOptionAction = paymentOptionAction;
            CType = cType;
        }

        /// <summary>
        /// Does nothing when no action was supplied.
        /// </summary>
        public void TouchPaymentOption()
        {
            PaymentOptionAction?.Invoke();
        }
    }
}
