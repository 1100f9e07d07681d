namespace CyleRa.Mobile.Models.WebFaults
{
    /// <summary>
    /// The error codes the booking API puts in its fault bodies.
    /// </summary>
    public enum ErrorCode
    {
        UnknownError = 0,
        MissingRequiredField = 100,
        BadModelBindingType = 101,
        InvalidMemberInformationNumbers = 110,
        MemberAlreadyLoggedIn = 111,
        CityCodeIsNull = 120,
        InvalidZipCode = 128,
        InvalidPaymentData = 200,
        CreditCardAuthTransactionError = 201,
        InvalidGiftCardNumber = 202,
        InvalidPromoCode = 210,
        InvalidTeeTimeRequest = 300,
        TeeTimeNotAvailable = 301,
        PriceCheckRunFailed = 302,
        NoInvoiceFound = 310
    }
}
