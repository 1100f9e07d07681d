/*
 * Defines the product record a VIP checkout is configured with. Every property carries DataMember,
 * so all of them take part in data contract serialization. The provider uses the ids and
 * UseRenewalPrice to find the price to charge.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.VIP
{
    [DataContract]
    public class VipProduct
    {
        [DataMember]
        public int ProductTypeId { get; set; }

        [DataMember]
        public int ProductId { get; set; }

        [DataMember]
        public int ProductPriceId { get; set; }

        [DataMember]
        public string ProductPageUrl { get; set; }

        [DataMember]
        public string ProductBenefits { get; set; }

        [DataMember]
        public string ProductSidecartDetails { get; set; }

        /// <summary>
        /// When true, the provider takes the renewal price linked to ProductPriceId instead of the
        /// price itself.
        /// </summary>
        [DataMember]
        public bool UseRenewalPrice { get; set; }

        [DataMember]
        public string ShortDescriptionText { get; set; }

        [DataMember]
        public string ShortSubDescriptionText { get; set; }

        [DataMember]
        public string LogoImageUrl { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public bool AutoApplyPromoCode { get; set; }

        [DataMember]
        public string AutoCouponCode { get; set; }

        [DataMember]
        public string AutoCouponLabel { get; set; }

        /// <summary>
        /// Starts as true for an instance built in code.
        /// </summary>
        [DataMember]
        public bool Enabled { get; set; } = true;

        public override string ToString()
        {
            // Pads each id left-aligned to four characters, for example "ProductId: 7   ".
            return $"VipProduct -> ProductId: {ProductId,-4} | ProductPriceId: {ProductPriceId,-4}";
        }
    }
}
