/*
 * Holds a card's title, body and button label, and runs the caller's callback when ItemClick is
 * called.
 */
using System;

namespace CyleRa.Checkout.Model.RedeemPromoCodes
{
    public class CheckoutEligiablePromoCodesCardView
    {
        public string Title { get; set; }

        public string Body { get; set; }

        public string ButtonTitle { get; set; }

        protected Action ButtonAction { get; set; }

        public CheckoutEligiablePromoCodesCardView (string title, string body, string buttonTitle, Action buttonAction)
        {
            Title = title;
            Body = body;
            ButtonTitle = buttonTitle;
            // The wrapping lambda keeps ButtonAction non-null even when buttonAction is null, so a
            // click then does nothing.
            ButtonAction = () => { buttonAction?.Invoke(); };
        }

        public virtual void ItemClick()
        {
            ButtonAction?.Invoke();
        }
    }
}
