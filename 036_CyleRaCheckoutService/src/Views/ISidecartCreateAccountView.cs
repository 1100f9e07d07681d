/*
 * Write-only texts for the create account form: agreement HTML, field hints, continue and cancel
 * labels, and whether state input is enabled.
 */
namespace CyleRa.Checkout.Service.Views
{
    public interface ISidecartCreateAccountView
    {
        string AgreementHtml { set; }

        string NameHint { set; }
        string EmailHint { set; }
        string PasswordHint { set; }
        string PhoneHint { set; }
        string AddressHint { set; }
        string PostalCodeHint { set; }
        string StateHint { set; }
        string CountryHint { set; }

        string ContinueActionText { set; }
        string CancelActionText { set; }

        bool EnableStateInput { set; }
    }
}
