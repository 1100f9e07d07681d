/*
 * Serializable product offer for a customer, with camelCase wire names set on each data member.
 * Three read-only properties turn its price and savings into display strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Service.Model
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

        [DataMember(Name = "productLandingPageMarkupName")]
        public object ProductLandingPageMarkupName { get; set; }

        [DataMember(Name = "instantSavings")]
        public decimal InstantSavings { get; set; }

        [DataMember(Name = "instantSavingsRounded")]
        public decimal InstantSavingsRounded { get; set; }

        [DataMember(Name = "sideCartPromoCode")]
        public string SideCartPromoCode { get; set; }

        /// <summary>
        /// The wire name is sideCartPromoCodes even though the property is named
        /// RestrictedPromoCodes, and serialized data binds by that wire name.
        /// </summary>
        [DataMember(Name = "sideCartPromoCodes")]
        public IList<string> RestrictedPromoCodes { get; set; }

        /// <summary>
        /// Returns the preformatted string from ProductPrice, so it throws NullReferenceException
        /// when ProductPrice is null.
        /// </summary>
        public string FormattedProductPrice
        {
            get
            {
                return this.ProductPrice.FormattedValue;
            }
        }

        /// <summary>
        /// The double estimate goes through Convert.ToDecimal before formatting, which throws
        /// OverflowException for NaN, infinity or values beyond decimal range.
        /// </summary>
        public string FormattedSavingsEstimate
        {
            get
            {
                return CheckoutUiUtil.FormatMoney(System.Convert.ToDecimal(this.LanreDorSavingEstimates));
            }
        }

        /// <summary>
        /// Formats the rounded savings, not InstantSavings, using the same money formatter as the
        /// estimate.
        /// </summary>
        public string FormattedInstantSavings
        {
			get
			{
                return CheckoutUiUtil.FormatMoney(System.Convert.ToDecimal(this.InstantSavingsRounded));
            }
		}
    }
}
