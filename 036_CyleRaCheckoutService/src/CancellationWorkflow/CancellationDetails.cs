using System.Collections.Generic;

namespace CyleRa.Checkout.Service.CancellationWorkflow
{
    /// <summary>
    /// What cancelling a reservation for a number of players would give back, as the backend
    /// works it out.
    /// </summary>
    public class CancellationDetails
    {
        public bool Cancellable { get; set; }
        public bool Refundable { get; set; }
        public RefundableDetails RefundableDetails { get; set; }
        public LoyaltyRefundableDetail LoyaltyRefundableDetail { get; set; }
    }

    public class RefundableDetails
    {
        public IList<Distribution> Distributions { get; set; }
    }

    public class LoyaltyRefundableDetail
    {
        public decimal PointsRefundable { get; set; }
    }

    /// <summary>
    /// The refund of one payment, split by the way it was paid; a way not used is null.
    /// </summary>
    public class Distribution
    {
        public DistributionAmount AccountBalanceRefund { get; set; }
        public DistributionAmount AffiliateRefund { get; set; }
        public DistributionAmount AmazonPaymentRefund { get; set; }
        public DistributionAmount ApplePayRefund { get; set; }
        public DistributionAmount BakktPayRefund { get; set; }
        public DistributionAmount CreditCardRefund { get; set; }
        public DistributionAmount ETSMoneyRefund { get; set; }
        public DistributionAmount EZLGiftCardRefund { get; set; }
        public DistributionAmount ExternalRefund { get; set; }
        public DistributionAmount GiftCardRefund { get; set; }
        public DistributionAmount CyleRaGiftCardRefund { get; set; }
        public DistributionAmount MasterpassRefund { get; set; }
        public DistributionAmount MilitaryStarCardRefund { get; set; }
        public DistributionAmount PayPalDirectRefund { get; set; }
        public DistributionAmount PayPalRefund { get; set; }
    }

    public class DistributionAmount
    {
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// The reservation and the number of players that stay on it, sent to ask for
    /// <see cref="CancellationDetails"/>.
    /// </summary>
    public class ReservationDetails
    {
        public string ChannelID { get; set; }
        public int Players { get; set; }
        public long ReservationID { get; set; }
    }
}
