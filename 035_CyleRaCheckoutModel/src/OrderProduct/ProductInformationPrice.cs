/*
 * One price option for a product: description, price, tax-included and active flags, ids and an
 * optional subscription; the ids use "ID" wire names.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.OrderProduct
{
    [DataContract]
    public class ProductInformationPrice
    {
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public bool IsTaxIncluded { get; set; }
        [DataMember]
        public decimal Price { get; set; }
        [DataMember(Name = "ProductID")]
        public int ProductId { get; set; }
        [DataMember(Name = "ProductPriceID")]
        public int ProductPriceId { get; set; }
        /// <summary>
        /// Serialized as RenewalProductPricingID, which differs from the ProductPriceID naming used
        /// for the price itself.
        /// </summary>
        [DataMember(Name = "RenewalProductPricingID")]
        public int RenewalProductPricingId { get; set; }
        [DataMember]
        public ProductPriceSubscription Subscription { get; set; }
    }
}
