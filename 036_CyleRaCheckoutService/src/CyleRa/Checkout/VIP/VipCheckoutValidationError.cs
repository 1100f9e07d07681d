namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// Why the membership checkout form did not pass validation.
    /// </summary>
    public enum VipCheckoutValidationError
    {
        NoValidPaymentMethod,
        TermsAndConditions,
        VipUnavailableInCountry,
        UserProfileInvalid,
        EmailAddress,
        PaymentOption = NoValidPaymentMethod
    }
}
