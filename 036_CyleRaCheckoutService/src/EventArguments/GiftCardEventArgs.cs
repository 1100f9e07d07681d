/*
 * Event payload carrying a gift card number and PIN as readonly fields, set once by the
 * constructor.
 */
using System;

namespace CyleRa.Checkout.Service.EventArguments
{
    public class GiftCardEventArgs : EventArgs
    {
        public readonly string CardNumber;
        public readonly string PinNumber;
        public GiftCardEventArgs(string cardNumber, string pinNumber)
        {
            CardNumber = cardNumber;
            PinNumber = pinNumber;
        }
    }
}
