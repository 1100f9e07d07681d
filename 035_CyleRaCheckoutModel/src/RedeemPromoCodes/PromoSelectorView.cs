/*
 * Model for the promo selector panel: a title, discount and amount-due strings, and apply and
 * remove-all buttons whose clicks run the callbacks passed to the constructor.
 */
using System;

namespace CyleRa.Checkout.Model.RedeemPromoCodes
{
    public class PromoSelectorView
    {
        public string Title { get; set; }

        /// <summary>
        /// The constructor does not set the two amount strings, so they stay null until assigned.
        /// </summary>
        public string TotalDiscountAmountString { get; set; }

        public string TotalDueNowAmountString { get; set; }

        public string ApplyButtonTitle { get; set; }

        protected Action ApplyAction { get; set; }

        public string RemoveAllButtonTitle { get; set; }

        protected Action RemoveAllAction { get; set; }

        public bool ShowFeeInstead { get; set; }

        public PromoSelectorView( string title, string applyButtonTitle, Action applyAction, string removeAllButtonTitle, Action removeAllAction, bool fee )
        {
            Title = title;

            ApplyButtonTitle = applyButtonTitle;
            // Both actions are wrapped, so a null argument turns its button into a no-op and the
            // stored delegates are never null.
            ApplyAction = () => applyAction?.Invoke();

            RemoveAllButtonTitle = removeAllButtonTitle;
            RemoveAllAction = () => removeAllAction?.Invoke();

            // The fee argument is stored as ShowFeeInstead, and nothing in this class reads it.
            ShowFeeInstead = fee;
        }

        /// <summary>
        /// Virtual, like RemoveAllButtonItemClick, so a subclass can add behaviour around the
        /// stored callback.
        /// </summary>
        public virtual void ApplyButtonItemClick()
        {
            ApplyAction?.Invoke();
        }

        public virtual void RemoveAllButtonItemClick()
        {
            RemoveAllAction?.Invoke();
        }
    }
}
