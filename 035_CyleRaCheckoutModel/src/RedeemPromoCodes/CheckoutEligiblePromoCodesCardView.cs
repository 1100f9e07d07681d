/*
 * View model for a promo-code card with a title, a body and a button whose click runs a callback
 * given at construction.
 */
using System;

namespace CyleRa.Checkout.Model.RedeemPromoCodes
{
    /// <summary>
    /// A assignable data transfer object that channels can use to map their own data to.
    /// </summary>
    public class CheckoutEligiblePromoCodesCardView
    {
        public string Title { get; set; }
        public string Body { get; set; }
        public string ButtonTitle { get; set; }

        protected Action ButtonAction { get; set; }

        public CheckoutEligiblePromoCodesCardView(
              string title, 
              string body, 
              string buttonTitle, 
              Action buttonAction)
        {
            this.Title = title;
            this.Body = body;
            this.ButtonTitle = buttonTitle;
            // The wrapper makes a click do nothing when buttonAction is null. ItemClick still
            // checks for null in case a subclass replaces ButtonAction.
            this.ButtonAction = () => 
            {
                buttonAction?.Invoke();
            };
        }

        public virtual void ItemClick()
        {
            this.ButtonAction?.Invoke();
        }
    }
}
