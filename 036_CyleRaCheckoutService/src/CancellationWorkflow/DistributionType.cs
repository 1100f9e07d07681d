namespace CyleRa.Checkout.Service.CancellationWorkflow
{
    /// <summary>
    /// Where a refund goes back to.
    /// </summary>
    public enum DistributionType
    {
        AccountBalance,
        AccountCredits,
        Affiliate,
        AmazonPayment,
        Apple,
        Bakkt,
        CreditCard,
        CyleRaGiftCard,
        ETSMoney,
        EZLGiftCard,
        External,
        GiftCard,
        LanreDorPoints,
        LoyaltyPoint,
        Masterpass,
        MilitaryStarCard,
        PayPal,
        PayPalDirect
    }
}
