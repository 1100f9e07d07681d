/*
 * Fills a sidecart account creation view with fixed texts from SidecartCreateAccountResource.
 * These are the agreement HTML, the hints for name, email, password, phone, country, state,
 * address and postal code, and the continue and cancel labels.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Service.Views
{
    public static class SidecartCreateAccountViewUtil
    {
        public static void SetStaticUi(ISidecartCreateAccountView view)
        {
            // The agreement text comes from a method call, while every other text is read from a
            // resource member.
            view.AgreementHtml = SidecartCreateAccountResource.AgreementHtml();
            view.NameHint = SidecartCreateAccountResource.NameHint;
            view.EmailHint = SidecartCreateAccountResource.EmailHint;
            view.PasswordHint = SidecartCreateAccountResource.PasswordHint;
            view.PhoneHint = SidecartCreateAccountResource.PhoneHint;
            view.CountryHint = SidecartCreateAccountResource.CountryHint;
            view.StateHint = SidecartCreateAccountResource.StateHint;
            // The address hint uses the StreetAddress resource text.
            view.AddressHint = SidecartCreateAccountResource.StreetAddress;
            view.PostalCodeHint = SidecartCreateAccountResource.PostalCodeHint;
            view.ContinueActionText = SidecartCreateAccountResource.ContinueAction;
            view.CancelActionText = SidecartCreateAccountResource.CancelAction;
        }
    }
}
