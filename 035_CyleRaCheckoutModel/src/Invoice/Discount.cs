/*
 * Classifies an invoice discount by its DiscountType and its case-insensitive DiscountName. The
 * three checks feed one shared predicate that decides whether a discount is explicit, meaning it
 * is a promo code, VIP or loyalty discount.
 */
using System;
using CyleRa.Mobile.Models.DataContracts;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    public class Discount
    {
        public static string PromoCodeName = "PromoCode";
        public static string LoyaltyName = "Loyalty";

        public static int PromoCodeType = 1;
        public static int VipDiscountType = 3;

        [DataMember]
        public string DiscountName { get; set; }

        [DataMember]
        public Money Amount { get; set; }

        [DataMember]
        public DiscountType DiscountType { get; set; }

        /// <summary>
        /// This needs both the PromoCode type and the name "PromoCode", so a PromoCode-typed
        /// discount with any other name does not count.
        /// </summary>
        public bool IsPromoCodeDiscount() =>
            DiscountType == DiscountType.PromoCode && IsDiscountName(PromoCodeName);

        public bool IsLoyaltyDiscount() => IsDiscountName(LoyaltyName);

        public bool IsVipDiscount() => DiscountType == DiscountType.ProductMembership;

        public static Func<Discount, bool> IsExplicitDiscountPredicate =
            discount => discount.IsPromoCodeDiscount()
                        || discount.IsVipDiscount()
                        || discount.IsLoyaltyDiscount();

        /// <summary>
        /// Returns false if the static predicate field has been set to null.
        /// </summary>
        public bool IsExplicitDiscount() => IsExplicitDiscountPredicate?.Invoke(this) ?? false;

        /// <summary>
        /// A null DiscountName yields false, and "promocode" matches "PromoCode".
        /// </summary>
        internal bool IsDiscountName(string compare) => DiscountName?.Equals(compare,
            StringComparison.OrdinalIgnoreCase) ?? false;
    }
}
