/*
 * Row model for a promo code the user can pick. It holds the display strings, an enabled flag and
 * a selected flag, and runs the supplied callback when ItemClick is called.
 */
using System;

namespace CyleRa.Checkout.Model.RedeemPromoCodes
{
    public class EligiblePromoCode
    {
        public bool IsPromoEnabled { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// IsStackableString and ExpirationDate are kept as preformatted text and are never parsed
        /// here.
        /// </summary>
        public string IsStackableString { get; set; }

        public string PromoCode { get; set; }

        public string ExpirationDate { get; set; }

        protected Action PromoCodeSelected { get; set; }

        public bool IsPromoCodeSelected { get; set; }

        public EligiblePromoCode( bool isPromoEnabled, string description, string isStackableString, string promoCode, string expirationDate,
                                  Action promoSelectedAction, bool isPromoCodeSelected )
        {
            IsPromoEnabled = isPromoEnabled;
            Description = description;
            IsStackableString = isStackableString;
            PromoCode = promoCode;
            ExpirationDate = expirationDate;
            IsPromoCodeSelected = isPromoCodeSelected;

            // Wrapping the argument turns a null action into a no-op, and it leaves
            // PromoCodeSelected non-null after construction.
            PromoCodeSelected = () => promoSelectedAction?.Invoke();
        }

        /// <summary>
        /// Virtual so a subclass can add its own handling; the base only runs the wrapped callback
        /// and leaves IsPromoCodeSelected unchanged.
        /// </summary>
        public virtual void ItemClick()
        {
            PromoCodeSelected?.Invoke();
        }
    }
}
