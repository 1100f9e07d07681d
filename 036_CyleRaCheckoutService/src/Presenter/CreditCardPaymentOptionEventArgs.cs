/*
 * Immutable event payload wrapping a single credit card payment option, set once in the
 * constructor.
 */
using CyleRa.Checkout.Model.PayOption;
using System;

namespace CyleRa.Checkout.Service.Presenter
{
    public class CreditCardPaymentOptionEventArgs : EventArgs
    {
        public readonly CreditCardPaymentOption CreditCard;
        public CreditCardPaymentOptionEventArgs(CreditCardPaymentOption creditCard)
        {
            this.CreditCard = creditCard;
        }
    }
}
