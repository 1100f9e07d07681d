/*
 * Data contract for a product offer shown to a customer, with price, savings and promo-code fields
 * under camelCase wire names. The three computed properties have no DataMember, so they are
 * derived when read and never serialized.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;

namespace CyleRa.Business.Membership.Service
{
    [DataContract]
    public class CustomerProductOffer
    {
        [DataMember(Name = "productId")]
        public int ProductId { get; set; }

        [DataMember(Name = "productPriceId")]
        public int ProductPriceId { get; set; }

        [DataMember(Name = "productName")]
        public string ProductName { get; set; }

        [DataMember(Name = "interstitialVersion")]
        public string InterstitialVersion { get; set; }

        [DataMember(Name = "lanreDorSavingEstimates")]
        public double LanreDorSavingEstimates { get; set; }

        [DataMember(Name = "productPrice")]
        public ProductPrice ProductPrice { get; set; }			

        /// <summary>
        /// Reads through ProductPrice, so it throws NullReferenceException when no price was
        /// deserialized.
        /// </summary>
        public string FormattedProductPrice => ProductPrice.FormattedValue;

        [DataMember(Name = "productLandingPageMarkupName")]
        public object ProductLandingPageMarkupName { get; set; }

        [DataMember(Name = "instantSavings")]
        public decimal InstantSavings { get; set; }

        [DataMember(Name = "instantSavingsRounded")]
        public decimal InstantSavingsRounded { get; set; }

        /// <summary>
        /// Converts the double estimate to decimal before formatting; Convert.ToDecimal throws
        /// OverflowException for NaN, infinity or values outside the decimal range.
        /// </summary>
        public string FormattedSavingsEstimate => CheckoutUiUtil.FormatMoney(Convert.ToDecimal(LanreDorSavingEstimates));

        /// <summary>
        /// Formats the rounded amount, not InstantSavings.
        /// </summary>
        public string FormattedInstantSavings => CheckoutUiUtil.FormatMoney(Convert.ToDecimal(InstantSavingsRounded));

        [DataMember(Name = "sideCartPromoCode")]
        public string SideCartPromoCode { get; set; }

        /// <summary>
        /// The wire name sideCartPromoCodes differs from the property name, so payloads must use
        /// the contract name.
        /// </summary>
        [DataMember(Name = "sideCartPromoCodes")]
        public IList<string> RestrictedPromoCodes { get; set; }
    }
}
