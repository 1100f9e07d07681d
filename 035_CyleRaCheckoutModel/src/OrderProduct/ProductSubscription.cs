/*
 * A customer's subscription to a product, with its dates, renewal and expiry flags, ids and
 * product details. IsActive and GetCurrentProductPrice combine these values with the nested
 * ProductInformation.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.OrderProduct
{
    [DataContract]
    public class ProductSubscription
    {
        [DataMember(Name = "CustomerSubscriptionID")]
        public long CustomerSubscriptionId { get; set; }

        [DataMember]
        public DateTime ExpirationDate { get; set; }

        [DataMember]
        public DateTime PurchaseDate { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public bool IsAutomaticRenewal { get; set; }

        [DataMember]
        public bool IsExpired { get; set; }

        [DataMember(Name = "ProductID")]
        public int ProductId { get; set; }

        [DataMember(Name = "ProductPriceID")]
        public int ProductPriceId { get; set; }

        [DataMember(Name = "RenewalProductPriceID")]
        public int? RenewalProductPriceId { get; set; }

        [DataMember(Name = "PurchaseID")]
        public int PurchaseId { get; set; }

        [DataMember]
        public ProductInformation Product { get; set; }

        /// <summary>
        /// Product must be set, because it is dereferenced without a null check.
        /// </summary>
        public bool IsActive()
        {
            // Read once so that both bounds use the same local-time instant. The bounds are
            // strict, so a start equal to now is not yet active.
            var now = DateTime.Now;

            return Product.IsActive
                   && !IsExpired
                   && this.StartDate < now
                   && this.ExpirationDate > now;
        }

        /// <summary>
        /// Null when Product is null; otherwise the active price matching this subscription's
        /// product and price ids.
        /// </summary>
        public ProductInformationPrice GetCurrentProductPrice() =>
            Product?.GetProductPrice(this.ProductId, this.ProductPriceId);
    }
}
