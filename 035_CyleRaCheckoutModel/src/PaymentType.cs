namespace CyleRa.Checkout.Model
{
    /// <summary>
    /// Values are explicit and have gaps, 4 to 7 and 15 to 16, so existing numbers must not be
    /// reassigned.
    /// </summary>
    public enum PaymentType
    {
        GiftCard = 1,
        CreditCards = 2,
        AmazonPayments = 3,
        Affiliates = 8,
        NoPayment = 9,
        External = 10,
        MilitaryStarCard = 11,
        CyleRaBalance = 12,
        Masterpass = 13,
        CyleRaGiftCard = 14,
        ApplePay = 17,
        // Names the payment manager screen uses for the members above.
        AccountCredit = CyleRaBalance,
        MasterPass = Masterpass
    }
}
