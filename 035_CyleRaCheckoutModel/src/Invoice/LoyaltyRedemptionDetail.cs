using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    /// <summary>
    /// Loyalty points redeemed on a purchase and the amount they took off.
    /// </summary>
    [DataContract]
    public class LoyaltyRedemptionDetail
    {
        [DataMember]
        public decimal? RedemptionPointsApplied { get; set; }

        [DataMember]
        public decimal? RedemptionAmountApplied { get; set; }
    }
}
