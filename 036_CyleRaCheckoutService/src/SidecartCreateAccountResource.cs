/*
 * Holds the sidecart create-account screen text as static strings: field hints, action labels, a
 * sign-in-or-create-account dialog and required-field error messages. The select, cancel and
 * acknowledge labels are copied from TeeTimeCheckoutFlowResource when the class initializes.
 */
using System;

namespace CyleRa.Checkout.Service
{
    public static class SidecartCreateAccountResource
    {
        public static string CreateAccountScreenTitle = "Create Account";
        public static string ContinueAction = "Create Account & Continue";

        public static string NameHint = "Name";
        public static string EmailHint = "Email";
        public static string PasswordHint = "Password";
        public static string PhoneHint = "Phone number";
        public static string CountryHint = "Country";
        public static string StateHint = "State";
        public static string NoStatesHint = "N/A";
        public static string StreetAddress = "Address";
        public static string PostalCodeHint = "Zip/Postal code";

        /// <summary>
        /// These three take the shared resource's values once, at type initialization, so later
        /// changes to those fields are not seen here.
        /// </summary>
        public static string SelectAction = TeeTimeCheckoutFlowResource.Select;
        public static string CancelAction = TeeTimeCheckoutFlowResource.Cancel;
        public static string AcknowledgeAction = TeeTimeCheckoutFlowResource.AcknowledgeDialogAction;

        public static string AuthenticateDialogTitle = "Create Account or Sign In";
        public static string AuthenticateDialogMessage = "You'll need an account to purchase a LanreDor membership. Please sign in or create an account to take advantage of this offer!";
        public static string SignInAction = "Sign In";
        public static string CreateAccountAction = "Create Account";

        public static string ErrorNameRequired = "Your name is required";
        public static string ErrorEmailRequired = "An email is required";
        public static string ErrorPasswordRequired = "A password is required";
        public static string ErrorPhoneRequired = "Phone number is required";
        public static string ErrorCountryRequired = "Select a country";
        public static string ErrorStateProvinceRequired = "Select a state/province";
        public static string ErrorStreetAddressRequired = "Your address is required";
        public static string ErrorPostalCodeRequired = "A zip/postal code is required";
        public static string ErrorAcknowledgeAge = "You must be 18 years or older";
        public static string ErrorUnexpected = "An unexpected error has occurred, please try again later";

        /// <summary>
        /// Built on each call as an HTML fragment with two anchor links; ContinueAction is read at
        /// that moment, so reassigning it changes the sentence, and the result needs an
        /// HTML-capable view to render the links.
        /// </summary>
        public static Func<string> AgreementHtml = () =>
               $"By clicking {ContinueAction} you are indicating that you have read and agree to the <a href='https://www.teebooking.example/support/about-us/terms'>Terms of Use</a> and <a href='http://www.mediaparent.example/privacy/'>Privacy Policy</a>";

    }
}
