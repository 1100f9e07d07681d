/*
 * Reasons checkout cannot proceed, with None as 0. AgreeToTerms and Cvv are aliases equal to the
 * two missing-item values.
 */
namespace CyleRa.Checkout.Service.Presenter
{
	public enum CheckoutPrecondition
	{
		None,
		MissingTeeTimePolicyAgreement,
		MissingCvv,
		MissingPaymentMethod,
		InvalidPaymentMethod,
		InvalidPaymentMethodForVip,
		MissingVipInformation,
        ExpiredPaymentMethod,
        AuthenticationInconsistency,
		UnauthorizedPayment,
		ErrorUsingApplePaymentMethod,
		ErrorUsingApplePaymentWithZeroMoney,
		AgreeToTerms = MissingTeeTimePolicyAgreement,
		Cvv = MissingCvv
	}
}
