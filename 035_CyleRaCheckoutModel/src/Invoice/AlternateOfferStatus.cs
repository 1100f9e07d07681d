/*
 * Two states of an alternate offer, numbered from one, so zero matches neither.
 */
namespace CyleRa.Checkout.Model.Invoice
{
    public enum AlternateOfferStatus
    {
        Presented = 1,
        Accepted = 2
    }
}
