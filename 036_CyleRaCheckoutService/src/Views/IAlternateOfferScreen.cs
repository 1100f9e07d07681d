/*
 * Write-only alternate offer content: title, body, accept and reject actions, refund note, terms
 * and expiration.
 */
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Views
{
    public interface IAlternateOfferScreen
    {
        string Title { set; }

        string Body { set; }

        AlternateOfferAction AcceptAction { set; }

        AlternateOfferAction RejectAction { set; }

		string Refundable { set; }

        string TermsAndConditions { set; }

        string Expiration { set; }
    }
}
