/*
 * Data contract for a customer's subscription to one product, holding its date range, expiry flag
 * and nested product details.
 */
using System;
using System.Runtime.Serialization;
namespace CyleRa.Compete.Services.Subscriptions.Models
{
    [DataContract]
    public class ProductSubscription
    {
        [DataMember(Name = "CustomerSubscriptionID")]
        public long CustomerSubscriptionId { get; set; }

        [DataMember]
        public DateTime ExpirationDate { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public bool IsAutomaticRenewal { get; set; }

        [DataMember]
        public bool IsExpired { get; set; }

        [DataMember]
        public ProductInformation Product { get; set; }

        /// <summary>
        /// True only when the product is active, the record is not flagged as expired, and local
        /// time lies strictly between StartDate and ExpirationDate.
        /// </summary>
        public bool IsActive()
        {
            var now = DateTime.Now;
            return this.Product.IsActive && !this.IsExpired && this.StartDate < now && this.ExpirationDate > now;
        }
    }
}
