using System;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    /// <summary>
    /// Loyalty points a purchase can earn, as base points and as promotional points.
    /// </summary>
    [DataContract]
    public class Loyalty
    {
        [DataMember]
        public decimal? TotalBaseEarnablePoints { get; set; }

        [DataMember]
        public decimal? TotalPromotionalEarnablePoints { get; set; }

        [DataMember]
        public decimal? TotalPointsAvailable { get; set; }

        [DataMember]
        public decimal? TotalPointsToRedeem { get; set; }

        [DataMember]
        public decimal? AllowedLoyaltyDiscountAmount { get; set; }

        /// <summary>
        /// The larger of the two totals; a missing total counts as zero.
        /// </summary>
        [IgnoreDataMember]
        public decimal HigherEarnablePoints => Math.Max(TotalBaseEarnablePoints ?? 0, TotalPromotionalEarnablePoints ?? 0);
    }
}
